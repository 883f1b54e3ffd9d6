// Starts the stand-in for the board's chat server: ChatServer.exe [port] (default 8900). Point the
// organisation's ChatServer setting at this host and ChatServerPort at the port.
using System;
using System.Diagnostics;
using System.Threading;
using CydeDor;

namespace ChatServer
{
    public static class Program
    {
        public const int DefaultPort = 8900;

        public static int Main(string[] args)
        {
            int port = DefaultPort;
            if (args.Length > 1 || (args.Length == 1 && !int.TryParse(args[0], out port)))
            {
                Console.Error.WriteLine("Usage: ChatServer.exe [port]   (default {0})", DefaultPort);
                return 1;
            }
            Trace.Listeners.Add(new ConsoleTraceListener());
            // ChatMessage reads the time-zone offsets from the program's board; the server logs no one
            // in, so its board knows this computer's offset and no server offset (zero).
            EIOBoardData.DABoard = new DABoard(null, 0);
            Server.ClearPresence();
            using (ManualResetEvent stop = new ManualResetEvent(false))
            using (Server server = new Server())
            {
                server.Start(port);
                Console.WriteLine("Chat server listening on port {0}; Ctrl+C stops it.", server.Port);
                Console.CancelKeyPress += (s, e) =>
                {
                    e.Cancel = true;
                    stop.Set();
                };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
