using System.Windows.Forms;
using GlobalTAPICommon;

namespace CydeDor
{
    /// <summary>
    /// Enumerates the chat message type exchanged between clients
    /// </summary>
    public enum ChatMessageType
    {
        /// <summary>None</summary>
        None,
        /// <summary>A user chat message</summary>
        Message,
        /// <summary>Chat server response</summary>
        Server,
        /// <summary>Server Ping</summary>
        Ping,
        /// <summary>Client Pong</summary>
        Pong,
        /// <summary>Ask for connecting to other chat agent</summary>
        ConnectionRequest,
        /// <summary>Tapi Transmission</summary>
        TAPI,
        /// <summary>Sent once the chat agent is connected</summary>
        MetaData,
        /// <summary>Sent chat agent information back to a client that is connecting to other chat agent</summary>
        ConnectionRequestInfo,
        /// <summary>Tapi Request</summary>
        TAPIRequest,
        // The program's other name for None.
        Null = None
    }
}
