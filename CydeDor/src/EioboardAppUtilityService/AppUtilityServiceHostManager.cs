using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EioboardAppUtilityService
{
    /// <summary>
    /// The local service through which the running programs of one user ask each other to come to
    /// the front. Open starts a listener on a loopback port and registers it under HostName in the
    /// user's service folder (one file per host holding the port); RaiseActivateAppCallback sends
    /// "ACTIVATE appId" to every other registered host and is true when one of them answered OK.
    /// A host that receives the request raises ActivateAppReceived (on the listener's thread).
    /// A second start of the program calls RaiseActivateAppCallback("desktop") before Open, and
    /// the running one comes to the front.
    /// </summary>
    public class AppUtilityServiceHostManager : IDisposable
    {
        private const int TimeoutMilliseconds = 3000;
        private TcpListener listener;
        private Thread listenerThread;
        private string registrationFile;

        /// <summary>Raised when another process asks this one to activate an application.</summary>
        public event EventHandler<ActivateAppEventArgs> ActivateAppReceived;

        /// <summary>The name this process registers under ("Application", "OutlookAddin" ...).</summary>
        public string HostName { get; set; }

        /// <summary>The folder holding one registration file per running host.</summary>
        public static string ServiceFolder
        {
            get { return Path.Combine(Path.GetTempPath(), "EioboardAppUtilityService." + Environment.UserName); }
        }

        /// <summary>
        /// Starts listening on a free loopback port and registers the port under HostName.
        /// </summary>
        public void Open()
        {
            if (this.listener != null)
                return;
            if (string.IsNullOrEmpty(this.HostName))
                throw new InvalidOperationException("The host name must be set before the service is opened.");

            this.listener = new TcpListener(IPAddress.Loopback, 0);
            this.listener.Start();
            int port = ((IPEndPoint)this.listener.LocalEndpoint).Port;

            Directory.CreateDirectory(ServiceFolder);
            this.registrationFile = Path.Combine(ServiceFolder, string.Format("{0}.{1}.port", this.HostName, Process.GetCurrentProcess().Id));
            File.WriteAllText(this.registrationFile, port.ToString());

            this.listenerThread = new Thread(this.Listen) { IsBackground = true, Name = "AppUtilityService " + this.HostName };
            this.listenerThread.Start();
            Trace.WriteLine(string.Format("[AppUtilityServiceHostManager]: {0} listening on port {1}", this.HostName, port));
        }

        /// <summary>
        /// Stops listening and removes the registration.
        /// </summary>
        public void Close()
        {
            TcpListener l = this.listener;
            this.listener = null;
            if (l != null)
                l.Stop();
            if (this.registrationFile != null)
            {
                try { File.Delete(this.registrationFile); }
                catch (IOException) { }
                this.registrationFile = null;
            }
        }

        public void Dispose()
        {
            this.Close();
        }

        /// <summary>
        /// Asks every other registered host to activate appId. True when at least one answered
        /// that it took the request. Registrations of hosts that no longer answer are removed.
        /// </summary>
        public bool RaiseActivateAppCallback(string appId)
        {
            if (!Directory.Exists(ServiceFolder))
                return false;

            bool handled = false;
            foreach (string file in Directory.GetFiles(ServiceFolder, "*.port"))
            {
                if (string.Equals(file, this.registrationFile, StringComparison.OrdinalIgnoreCase))
                    continue;

                int port;
                if (!int.TryParse(ReadText(file), out port))
                    continue;
                try
                {
                    handled |= SendActivate(port, appId);
                }
                catch (SocketException)
                {
                    // Nobody listens there any more: the host ended without closing.
                    try { File.Delete(file); }
                    catch (IOException) { }
                }
                catch (IOException ex)
                {
                    Trace.WriteLine("[AppUtilityServiceHostManager]: " + ex.Message);
                }
            }
            return handled;
        }

        private static string ReadText(string file)
        {
            try
            {
                return File.ReadAllText(file).Trim();
            }
            catch (IOException)
            {
                return null;
            }
        }

        private static bool SendActivate(int port, string appId)
        {
            using (TcpClient client = new TcpClient())
            {
                client.SendTimeout = client.ReceiveTimeout = TimeoutMilliseconds;
                client.Connect(IPAddress.Loopback, port);
                using (NetworkStream stream = client.GetStream())
                using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true })
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    writer.WriteLine("ACTIVATE " + appId);
                    return reader.ReadLine() == "OK";
                }
            }
        }

        private void Listen()
        {
            while (true)
            {
                TcpListener l = this.listener;
                if (l == null)
                    return;
                TcpClient client;
                try
                {
                    client = l.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    this.Serve(client);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("[AppUtilityServiceHostManager]: " + ex.Message);
                }
                finally
                {
                    client.Close();
                }
            }
        }

        private void Serve(TcpClient client)
        {
            client.ReceiveTimeout = client.SendTimeout = TimeoutMilliseconds;
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
            string line = reader.ReadLine();
            if (line == null || !line.StartsWith("ACTIVATE ", StringComparison.Ordinal))
            {
                writer.WriteLine("ERROR");
                return;
            }

            EventHandler<ActivateAppEventArgs> handler = this.ActivateAppReceived;
            if (handler != null)
                handler(this, new ActivateAppEventArgs(line.Substring("ACTIVATE ".Length).Trim()));
            writer.WriteLine(handler != null ? "OK" : "IGNORED");
        }
    }
}
