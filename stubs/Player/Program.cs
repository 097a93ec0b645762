// The engine's part of the game (stand-in for the Unity player): it builds the first scene and
// runs the frame loop. Standard input takes "pause", "resume" and "quit".
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        private const float FrameSeconds = 1f / 30f;

        /// <summary>
        /// Usage: Player [--seconds N]. Without --seconds it runs until "quit" or end of input.
        /// </summary>
        public static int Main(string[] args)
        {
            double runFor = double.MaxValue;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--seconds")
                {
                    runFor = double.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            bool quit = false;
            string command = null;
            Thread input = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    Interlocked.Exchange(ref command, line.Trim());
                }
            });
            input.IsBackground = true;
            input.Start();

            SceneTable.StartFirstScene();
            Stopwatch clock = Stopwatch.StartNew();
            double last = 0;
            bool focused = false;
            while (!quit && !Application.QuitRequested && clock.Elapsed.TotalSeconds < runFor)
            {
                double now = clock.Elapsed.TotalSeconds;
                Engine.RunFrame((float)(now - last));
                last = now;
                if (!focused)
                {
                    focused = true;
                    Engine.SendApplicationFocus(true);
                }
                switch (Interlocked.Exchange(ref command, null))
                {
                    case "pause":
                        Engine.SendApplicationFocus(false);
                        Engine.SendApplicationPause(true);
                        break;
                    case "resume":
                        Engine.SendApplicationPause(false);
                        Engine.SendApplicationFocus(true);
                        break;
                    case "quit":
                        quit = true;
                        break;
                }
                // A fixed sleep of FrameSeconds follows each frame, so frames come slower than 30
                // a second and slow further with frame work; the Unity player paces frames by its
                // target frame rate and vertical sync instead.
                Thread.Sleep(TimeSpan.FromSeconds(FrameSeconds));
            }
            Engine.SendApplicationQuit();
            return 0;
        }
    }
}
