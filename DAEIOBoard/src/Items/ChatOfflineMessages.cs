using System;

namespace CydeDor
{
    /// <summary>
    /// A chat message kept for a user who was offline (a row of eb_GetChatOfflineMessages).
    /// </summary>
    public class ChatOfflineMessages
    {
        public int ChatOfflineMessageSys { get; set; }
        public int ContactSys { get; set; }
        public DateTime? DateCreated { get; set; }
        public string RawMessage { get; set; }
    }
}
