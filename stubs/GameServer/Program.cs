// Stand-in for the game's server: the console program. Usage: GameServer.exe [--port N], run from the repository root.
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length == 2 && args[0] == "--port" ? int.Parse(args[1]) : ConfiguredPort();
            var server = new Server(port);
            server.Start();
            Server.Log("login server on 127.0.0.1:" + server.Port + ", game server on 127.0.0.1:" + server.GamePort);
            Thread.Sleep(Timeout.Infinite);
        }

        // The port that the game's settings script gives: p["Port"]=N.
        static int ConfiguredPort()
        {
            var text = File.ReadAllText("Assets/Resources/GameConfigurations.txt");
            return int.Parse(Regex.Match(text, @"p\[""Port""\]\s*=\s*(\d+)").Groups[1].Value);
        }
    }
}
