// Stands in for the online-meeting service's desktop client, a host program that can't be had here:
// its launcher g2mstart.exe, which DALRETROFactory.JoinMeeting starts with "/Action Join" "/MeetingID n".
//   g2mstart.exe /Register        enters the client in the current user's uninstall registry, where
//                                 DALRETROFactory.IsGoToMeetingInstalled looks (./start.sh does this)
//   g2mstart.exe "/Action Join" "/MeetingID n" ["/OrganizerEmail e"]
//                                 records the join as a line of joins.txt beside this program
using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace MeetingClient
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            if (args.Length > 0 && args[0] == "/Register")
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\MeetingClient"))
                {
                    key.SetValue("DisplayName", "GoToMeeting");
                    // The client's folder is the uninstall command's up to its last backslash.
                    key.SetValue("Uninstallstring", folder + @"\g2mstart.exe");
                }
                Console.WriteLine("Registered the meeting client in " + folder);
                return 0;
            }
            string join = string.Join(" ", args.Select(a => a.Trim()));
            File.AppendAllText(Path.Combine(folder, "joins.txt"), string.Format("{0:s} {1}{2}", DateTime.Now, join, Environment.NewLine));
            Console.WriteLine("Asked to " + join);
            return 0;
        }
    }
}
