// Stands in for the engine's player: boots the game from the boot scene's objects, runs frames and reads typed commands.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;

namespace PlayerHost
{
    public static class Program
    {
        static int Main()
        {
            Boot.SetPaths(Directory.GetCurrentDirectory());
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
            Environment.Exit(0);
            return 0;
        }
    }
}
