/*
 * Defines the states, handler types and event data that a Winsock reports. A state change carries
 * the old and new state, data arrival carries the number of bytes waiting, an error carries the
 * exception and its socket error code, and a connection request carries the TcpClient to hand on.
 * Nothing here raises the events; the types only carry what the raiser puts in.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace Winsocks
{
    public enum WinsockStates
    {
        /// <summary>
        /// Closed is the first member and so the default value of a WinsockStates field.
        /// </summary>
        Closed,
        Listening,
        Resolving_Host,
        Resolved,
        Connecting,
        Connected,
        Closing
    }

    /// <summary>
    /// The events of a Winsock, with their handler types.
    /// </summary>
    public interface IWinsock
    {
        /// <summary>
        /// The handler types are nested in the interface, so code outside it names them as
        /// IWinsock.ConnectedEventHandler and so on.
        /// </summary>
        delegate void ConnectedEventHandler(object sender, WinsockConnectedEventArgs e);
        delegate void DisconnectedEventHandler(object sender, EventArgs e);
        delegate void ErrorReceivedEventHandler(object sender, WinsockErrorReceivedEventArgs e);
        delegate void StateChangedEventHandler(object sender, WinsockStateChangedEventArgs e);
        delegate void DataArrivalEventHandler(object sender, WinsockDataArrivalEventArgs e);
        delegate void ConnectionRequestEventHandler(object sender, WinsockConnectionRequestEventArgs e);

        event ConnectedEventHandler Connected;
        event DisconnectedEventHandler Disconnected;
        event ErrorReceivedEventHandler ErrorReceived;
        event StateChangedEventHandler StateChanged;
        event DataArrivalEventHandler DataArrival;
        event ConnectionRequestEventHandler ConnectionRequest;
    }

    public class WinsockConnectedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Data arrived; read it with Winsock.Get.
    /// </summary>
    public class WinsockDataArrivalEventArgs : EventArgs
    {
        public WinsockDataArrivalEventArgs(int totalBytes)
        {
            TotalBytes = totalBytes;
        }

        /// <summary>Bytes waiting to be read.</summary>
        public int TotalBytes { get; private set; }
    }

    public class WinsockStateChangedEventArgs : EventArgs
    {
        public WinsockStateChangedEventArgs(WinsockStates oldState, WinsockStates newState)
        {
            Old_State = oldState;
            New_State = newState;
        }

        public WinsockStates Old_State { get; private set; }
        public WinsockStates New_State { get; private set; }
    }

    /// <summary>
    /// A socket operation failed.
    /// </summary>
    public class WinsockErrorReceivedEventArgs : EventArgs
    {
        public WinsockErrorReceivedEventArgs(Exception exception)
        {
            Exception = exception;
            SocketException socketException = exception as SocketException;
            // Only a SocketException has a specific code. Any other exception, including one that
            // wraps a SocketException, gets the general SocketError.SocketError.
            ErrorCode = socketException != null ? socketException.SocketErrorCode : SocketError.SocketError;
        }

        public Exception Exception { get; private set; }
        public SocketError ErrorCode { get; private set; }

        /// <summary>
        /// The error code and the exception with its inner exceptions, one per line.
        /// </summary>
        public string PrintExceptionRec()
        {
            StringBuilder text = new StringBuilder("Socket error " + ErrorCode);
            // Walks the InnerException chain to its end. For a bare SocketException with code
            // ConnectionRefused this gives two lines: "Socket error ConnectionRefused", then
            // "SocketException: " followed by its message.
            for (Exception current = Exception; current != null; current = current.InnerException)
                text.AppendLine().Append(current.GetType().Name).Append(": ").Append(current.Message);
            return text.ToString();
        }
    }

    /// <summary>
    /// A listening Winsock was asked for a connection; hand Client to another Winsock's Accept.
    /// </summary>
    public class WinsockConnectionRequestEventArgs : EventArgs
    {
        public WinsockConnectionRequestEventArgs(TcpClient client)
        {
            Client = client;
        }

        public TcpClient Client { get; private set; }
    }
}
