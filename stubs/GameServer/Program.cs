// Stand-in for the game's server: the console program. Usage: GameServer.exe [--port N] [--coins N] [--diamonds N] [--fans N],
// run from the repository root; the last three are a new player's starting balances.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
                options[args[i]] = args[i + 1];
            string value;
            var server = new Server(options.TryGetValue("--port", out value) ? int.Parse(value) : ConfiguredPort());
            server.StartCoins = options.TryGetValue("--coins", out value) ? uint.Parse(value) : 0;
            server.StartDiamonds = options.TryGetValue("--diamonds", out value) ? uint.Parse(value) : 0;
            server.StartFans = options.TryGetValue("--fans", out value) ? uint.Parse(value) : 0;
            server.Maintain = options.TryGetValue("--maintain", out value) ? value : "";
            server.CurVersion = options.TryGetValue("--cur-version", out value) ? value : "";
            server.MinVersion = options.TryGetValue("--min-version", out value) ? value : "";
            server.NewVersionUrl = options.TryGetValue("--new-version-url", out value) ? value : "";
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
