// Starts the stand-in meeting service: MeetingService.exe [address] [developer key ...]
using System;
using System.Linq;

namespace MeetingService
{
    /// <summary>
    /// Runs the meeting server until Enter is pressed, or forever once standard input is closed.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://localhost:8085";
            using (MeetingServer server = new MeetingServer(address, args.Skip(1)))
            {
                server.Start();
                Console.WriteLine("Meeting service on {0}; Enter stops it.", server.Address);
                if (Console.ReadLine() == null)
                {
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                }
            }
        }
    }
}
