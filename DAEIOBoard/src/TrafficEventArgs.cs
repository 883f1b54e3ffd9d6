using System;

namespace CydeDor
{
    /// <summary>
    /// Bytes sent and received by one exchange with a server.
    /// </summary>
    public class TrafficEventArgs : EventArgs
    {
        public TrafficEventArgs(int bytesSent, int bytesReceived)
        {
            BytesSent = bytesSent;
            BytesReceived = bytesReceived;
        }

        public int BytesSent { get; private set; }

        public int BytesReceived { get; private set; }
    }
}
