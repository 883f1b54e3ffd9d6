using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using HelperLibrary;

namespace Winsocks
{
    /// <summary>
    /// A TCP socket in the Winsock manner: Connect (asynchronous; the result comes as Connected or
    /// ErrorReceived) or Listen and Accept, Send, and DataArrival followed by Get. Text goes as
    /// UTF-8. Events are raised on the socket's own threads.
    /// </summary>
    public class Winsock : Component, IWinsock
    {
        private readonly object sync = new object();
        private readonly object sendLock = new object();
        private readonly List<byte> pending = new List<byte>();
        private readonly Queue<byte[]> packets = new Queue<byte[]>();
        private readonly Decoder decoder = Encoding.UTF8.GetDecoder();
        private TcpClient client;
        private TcpListener listener;
        private WinsockStates state = WinsockStates.Closed;
        private int generation;

        public event IWinsock.ConnectedEventHandler Connected;
        public event IWinsock.DisconnectedEventHandler Disconnected;
        public event IWinsock.ErrorReceivedEventHandler ErrorReceived;
        public event IWinsock.StateChangedEventHandler StateChanged;
        public event IWinsock.DataArrivalEventHandler DataArrival;
        public event IWinsock.ConnectionRequestEventHandler ConnectionRequest;

        /// <summary>Raised before data goes out; Tag is the data.</summary>
        public event EventHandler<EventArgs<object>> SendMessageStarted;

        /// <summary>Raised when a send ended; Data is the data, Tag the error or null.</summary>
        public event EventHandler<EventArgs<object, Exception>> SendMessageResult;

        /// <summary>
        /// True: data goes out as it is and Get returns all that has arrived, for peers that are not
        /// Winsocks. False: each Send is one packet (its length first) and Get returns one packet.
        /// </summary>
        public bool LegacySupport { get; set; }

        public WinsockStates State
        {
            get { return state; }
        }

        public string RemoteHost { get; private set; }
        public int RemotePort { get; private set; }

        /// <summary>The port listened on (the one the system chose when Listen was given 0).</summary>
        public int LocalPort { get; private set; }

        /// <summary>
        /// Starts connecting to the host; the socket must be closed.
        /// </summary>
        public void Connect(string host, int port)
        {
            int connection = Open(WinsockStates.Resolving_Host);
            RemoteHost = host;
            RemotePort = port;
            Start(() =>
            {
                try
                {
                    IPAddress[] addresses = Dns.GetHostAddresses(host).OrderBy(a => a.AddressFamily != AddressFamily.InterNetwork).ToArray();
                    SetState(WinsockStates.Resolved, connection);
                    SetState(WinsockStates.Connecting, connection);
                    TcpClient connected = null;
                    Exception last = new SocketException((int)SocketError.HostNotFound);
                    foreach (IPAddress address in addresses)
                    {
                        TcpClient attempt = new TcpClient(address.AddressFamily);
                        try
                        {
                            attempt.Connect(address, port);
                            connected = attempt;
                            break;
                        }
                        catch (SocketException ex)
                        {
                            attempt.Close();
                            last = ex;
                        }
                    }
                    if (connected == null)
                        throw last;
                    Attach(connected, connection);
                }
                catch (Exception ex)
                {
                    if (connection == generation)
                    {
                        SetState(WinsockStates.Closed, connection);
                        Raise(ErrorReceived, new WinsockErrorReceivedEventArgs(ex));
                    }
                }
            });
        }

        /// <summary>
        /// Listens on the port (0: any free one, see LocalPort); each caller is announced by
        /// ConnectionRequest, whose handler gives it to a Winsock's Accept. With no handler the
        /// caller is hung up on.
        /// </summary>
        public void Listen(int port)
        {
            int connection = Open(WinsockStates.Closed);
            TcpListener started = new TcpListener(IPAddress.Any, port);
            started.Start();
            lock (sync)
                listener = started;
            LocalPort = ((IPEndPoint)started.LocalEndpoint).Port;
            SetState(WinsockStates.Listening, connection);
            Start(() =>
            {
                while (connection == generation)
                {
                    TcpClient caller;
                    try
                    {
                        caller = started.AcceptTcpClient();
                    }
                    catch (Exception ex)
                    {
                        if (connection == generation)
                            Raise(ErrorReceived, new WinsockErrorReceivedEventArgs(ex));
                        return;
                    }
                    WinsockConnectionRequestEventArgs request = new WinsockConnectionRequestEventArgs(caller);
                    Raise(ConnectionRequest, request);
                    if (ConnectionRequest == null)
                        caller.Close();
                }
            });
        }

        /// <summary>Takes a caller announced by a listening Winsock; this one must be closed.</summary>
        public void Accept(TcpClient caller)
        {
            Attach(caller, Open(WinsockStates.Closed));
        }

        /// <summary>
        /// Sends a string (UTF-8) or bytes. Throws when not connected; a failure while sending is
        /// reported by ErrorReceived and SendMessageResult.
        /// </summary>
        public void Send(object data)
        {
            TcpClient connected = client;
            if (state != WinsockStates.Connected || connected == null)
                throw new InvalidOperationException("The socket is not connected.");
            byte[] bytes = data as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(data));
            if (!LegacySupport)
                bytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(bytes.Length)).Concat(bytes).ToArray();
            Raise(SendMessageStarted, new EventArgs<object>(data));
            Exception error = null;
            try
            {
                lock (sendLock)
                    connected.GetStream().Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                error = ex;
                Raise(ErrorReceived, new WinsockErrorReceivedEventArgs(ex));
            }
            Raise(SendMessageResult, new EventArgs<object, Exception>(data, error));
        }

        /// <summary>
        /// Takes the data that arrived, as string or byte[]; empty when there is none.
        /// </summary>
        public T Get<T>()
        {
            byte[] data;
            lock (pending)
            {
                if (LegacySupport)
                {
                    data = pending.ToArray();
                    pending.Clear();
                }
                else
                    data = packets.Count > 0 ? packets.Dequeue() : new byte[0];
            }
            if (typeof(T) == typeof(byte[]))
                return (T)(object)data;
            if (typeof(T) != typeof(string))
                throw new NotSupportedException("Winsock data can be read as string or byte[] only.");
            lock (decoder)
            {
                char[] chars = new char[decoder.GetCharCount(data, 0, data.Length)];
                decoder.GetChars(data, 0, data.Length, chars, 0);
                return (T)(object)new string(chars);
            }
        }

        /// <summary>
        /// Closes the connection or stops listening; Disconnected follows when it was connected.
        /// </summary>
        public void Close()
        {
            TcpClient closing;
            TcpListener stopping;
            WinsockStates was;
            int connection;
            lock (sync)
            {
                was = state;
                if (was == WinsockStates.Closed)
                    return;
                connection = ++generation;
                closing = client;
                stopping = listener;
                client = null;
                listener = null;
            }
            SetState(WinsockStates.Closing, connection);
            if (closing != null)
                closing.Close();
            if (stopping != null)
                stopping.Stop();
            SetState(WinsockStates.Closed, connection);
            if (was == WinsockStates.Connected)
                Raise(Disconnected, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        /// <summary>Starts a new connection from the closed state; returns its number.</summary>
        private int Open(WinsockStates first)
        {
            int connection;
            lock (sync)
            {
                if (state != WinsockStates.Closed)
                    throw new InvalidOperationException(string.Format("The socket is {0}; close it first.", state));
                connection = ++generation;
            }
            lock (pending)
            {
                pending.Clear();
                packets.Clear();
            }
            lock (decoder)
                decoder.Reset();
            SetState(first, connection);
            return connection;
        }

        private void Attach(TcpClient connected, int connection)
        {
            lock (sync)
            {
                if (connection != generation)
                {
                    connected.Close();
                    return;
                }
                client = connected;
            }
            IPEndPoint remote = (IPEndPoint)connected.Client.RemoteEndPoint;
            if (RemoteHost == null || state == WinsockStates.Closed)
            {
                RemoteHost = remote.Address.ToString();
                RemotePort = remote.Port;
            }
            SetState(WinsockStates.Connected, connection);
            Raise(Connected, new WinsockConnectedEventArgs());
            NetworkStream stream = connected.GetStream();
            Start(() => Receive(stream, connection));
        }

        private void Receive(NetworkStream stream, int connection)
        {
            byte[] buffer = new byte[8192];
            try
            {
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    int waiting;
                    lock (pending)
                    {
                        pending.AddRange(buffer.Take(read));
                        while (!LegacySupport && pending.Count >= 4)
                        {
                            int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(pending.GetRange(0, 4).ToArray(), 0));
                            if (pending.Count < 4 + length)
                                break;
                            packets.Enqueue(pending.GetRange(4, length).ToArray());
                            pending.RemoveRange(0, 4 + length);
                        }
                        waiting = LegacySupport ? pending.Count : packets.Sum(p => p.Length);
                    }
                    if (waiting > 0)
                        Raise(DataArrival, new WinsockDataArrivalEventArgs(waiting));
                }
            }
            catch (Exception ex)
            {
                if (connection == generation)
                    Raise(ErrorReceived, new WinsockErrorReceivedEventArgs(ex));
            }
            if (connection == generation)
                Close();
        }

        private void SetState(WinsockStates newState, int connection)
        {
            WinsockStates old;
            lock (sync)
            {
                if (connection != generation || state == newState)
                    return;
                old = state;
                state = newState;
            }
            Raise(StateChanged, new WinsockStateChangedEventArgs(old, newState));
        }

        private static void Start(ThreadStart work)
        {
            new Thread(work) { IsBackground = true, Name = "Winsock" }.Start();
        }

        /// <summary>
        /// Calls the handlers; an exception in one is traced, so it cannot end the socket's thread.
        /// </summary>
        private void Raise(Delegate handler, EventArgs e)
        {
            if (handler == null)
                return;
            try
            {
                handler.DynamicInvoke(this, e);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Winsock]: an event handler failed: " + ex);
            }
        }
    }
}
