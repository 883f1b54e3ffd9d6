using System;

namespace CydeDor.DataAccess
{
    /// <summary>
    /// The transport to the server: counts the bytes each call sends and receives.
    /// </summary>
    public static class DASytariaWS
    {
        /// <summary>Raised after each database call with the bytes it sent and received.</summary>
        public static event EventHandler<TrafficEventArgs> TrafficSQLChanged;

        /// <summary>Raised after each picture up- or download with the bytes it moved.</summary>
        public static event EventHandler<TrafficEventArgs> TrafficPictureChanged;

        internal static void OnTrafficSQLChanged(int bytesSent, int bytesReceived)
        {
            EventHandler<TrafficEventArgs> handler = TrafficSQLChanged;
            if (handler != null)
                handler(null, new TrafficEventArgs(bytesSent, bytesReceived));
        }

        internal static void OnTrafficPictureChanged(int bytesSent, int bytesReceived)
        {
            EventHandler<TrafficEventArgs> handler = TrafficPictureChanged;
            if (handler != null)
                handler(null, new TrafficEventArgs(bytesSent, bytesReceived));
        }
    }
}
