// Plain stand-in for the balancer and game server: the console entry point.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// Runs GameServerHost until killed or stopped with Ctrl+C.
    /// Usage: GameServer [--balancer-port N] [--game-port N] [--data PATH]
    /// (defaults 7000, 7001 and data.json beside the program).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int balancerPort = GameServerHost.DefaultBalancerPort;
            int gamePort = GameServerHost.DefaultGamePort;
            string dataPath = Path.Combine(AppContext.BaseDirectory, "data.json");

            for (int i = 0; i < args.Length; i++)
            {
                string name = args[i];
                string value = i + 1 < args.Length ? args[i + 1] : null;
                if (value == null)
                {
                    return Usage("Missing value for " + name);
                }

                i++;
                switch (name)
                {
                    case "--balancer-port":
                        if (!TryParsePort(value, out balancerPort))
                        {
                            return Usage("Bad port: " + value);
                        }
                        break;
                    case "--game-port":
                        if (!TryParsePort(value, out gamePort))
                        {
                            return Usage("Bad port: " + value);
                        }
                        break;
                    case "--data":
                        dataPath = value;
                        break;
                    default:
                        return Usage("Unknown option: " + name);
                }
            }

            GameServerHost host = new GameServerHost();
            try
            {
                host.Start(balancerPort, gamePort, dataPath);
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine("Cannot start: " + exception.Message);
                return 1;
            }

            ManualResetEvent stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stopped.Set();
            };
            stopped.WaitOne();
            host.Stop();
            return 0;
        }

        private static bool TryParsePort(string text, out int port)
        {
            return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out port) && port <= 65535;
        }

        private static int Usage(string problem)
        {
            Console.Error.WriteLine(problem);
            Console.Error.WriteLine("Usage: GameServer [--balancer-port N] [--game-port N] [--data PATH]");
            return 2;
        }
    }
}
