using System;

namespace CydeDor
{
    /// <summary>
    /// A stored chat conversation (a row of eb_SearchChatHistory); RawMessage holds its messages as
    /// the chat writes them.
    /// </summary>
    public class ChatHistory
    {
        public int ChatHistorySys { get; set; }
        public DateTime? DateCreated { get; set; }
        public string RawMessage { get; set; }
    }
}
