// Stands in for the game's server: the program that runs the stand-in server on the ports of its
// command line until stopped.
using System;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// GameServer --tcp PORT --http PORT [--data FILE]: serves until stopped (Ctrl+C). Port 0
    /// picks a free port; the ports in use are printed.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int tcp = 0, http = 0;
            string data = Server.DefaultDataPath;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--tcp": tcp = int.Parse(args[i + 1]); break;
                    case "--http": http = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: GameServer --tcp PORT --http PORT [--data FILE]");
                        return 2;
                }
            }
            Server server = new Server(data);
            server.Start(tcp, http);
            Console.WriteLine("GameServer tcp 127.0.0.1:" + server.TcpPort + " http " + server.InterfaceUrl);
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
