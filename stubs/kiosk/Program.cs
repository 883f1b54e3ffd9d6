// Stands in for the board's kiosk program (EIOBoardKioskPC.exe), another program of the product
// that is not here. EIOBoardData.OpenKiosk starts it from the "EIOBoard Kiosk" folder beside the
// program's folder and asks it to come to the front through the app-utility service ("ACTIVATE
// Kiosk" on the loopback port it registers as "Kiosk.<pid>.port" in the service folder, as
// AppUtilityServiceHostManager does). Under Mono the board does not find it running by its process
// name (that is mono's), so a second start asks the running kiosk to come to the front and ends.
// It shows a window that counts the requests it answered.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Kiosk
{
    internal static class Program
    {
        private static Form form;
        private static Label label;
        private static int requests;

        [STAThread]
        private static void Main()
        {
            string folder = Path.Combine(Path.GetTempPath(), "EioboardAppUtilityService." + Environment.UserName);
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(folder, "Kiosk.*.port"))
            {
                try
                {
                    using (TcpClient client = new TcpClient("127.0.0.1", int.Parse(File.ReadAllText(file).Trim())))
                    using (StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true })
                    using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                    {
                        writer.WriteLine("ACTIVATE Kiosk");
                        if (reader.ReadLine() == "OK")
                            return;
                    }
                }
                catch (Exception)
                {
                    // A kiosk that ended without removing its registration.
                }
            }

            form = new Form { Text = "Kiosk (stand-in)", Size = new Size(420, 160), StartPosition = FormStartPosition.CenterScreen };
            label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Kiosk stand-in started." };
            form.Controls.Add(label);

            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string registration = Path.Combine(folder, "Kiosk." + Process.GetCurrentProcess().Id + ".port");
            File.WriteAllText(registration, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());

            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        Answer(listener.AcceptTcpClient());
                    }
                    catch (IOException)
                    {
                    }
                }
            }) { IsBackground = true };
            thread.Start();

            Application.Run(form);
            File.Delete(registration);
        }

        /// <summary>Comes to the front on "ACTIVATE Kiosk" and answers OK; other requests are not for it.</summary>
        private static void Answer(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true })
            {
                if (reader.ReadLine() != "ACTIVATE Kiosk")
                {
                    writer.WriteLine("IGNORED");
                    return;
                }
                form.Invoke((MethodInvoker)delegate
                {
                    requests++;
                    label.Text = "Kiosk stand-in: brought to the front " + requests + " time(s).";
                    form.WindowState = FormWindowState.Normal;
                    form.BringToFront();
                    form.Activate();
                });
                writer.WriteLine("OK");
            }
        }
    }
}
