// Stands in for the engine's player: boots the game from the boot scene's objects, runs frames and reads typed commands.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using UnityEngine;

namespace PlayerHost
{
    /// <summary>Usage: Player.exe [--data DIR], run from the repository; DIR holds the saved settings (default .player-data).</summary>
    public static class Program
    {
        static int Main(string[] args)
        {
            int data = Array.IndexOf(args, "--data");
            Boot.SetPaths(Directory.GetCurrentDirectory(), data >= 0 && data + 1 < args.Length ? Path.GetFullPath(args[data + 1]) : null);
            Boot.CreateBootObjects();
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();

            // Frames keep running at the engine's pace while no command is waiting.
            while (!lines.IsCompleted)
            {
                string line;
                if (!lines.TryTake(out line, 33))
                {
                    Commands.Frame();
                    continue;
                }
                try
                {
                    if (!Commands.Run(line))
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                Commands.Frames(0.1f);
            }
            Commands.Quit();
            Console.Out.Flush();
            // The engine's quit ends the process at once: the game's network threads are not waited for.
            _exit(0);
            return 0;
        }

        [DllImport("libc")]
        static extern void _exit(int status);
    }
}
