using System;
using System.Collections.Concurrent;
using System.Linq;
using CydeDor;
using Winsocks;
using Xunit;

namespace CydeDor.Tests.Chat
{
    /// <summary>
    /// Two clients talk through the stand-in chat server (stubs/chat-server) as ChatClass does: a
    /// Winsock in legacy mode, a ConnectionRequest once connected, ChatMessage.Generate going out
    /// (encrypted) and ChatMessage.Extract reading what comes in.
    /// </summary>
    public class ChatServerTests
    {
        [Fact]
        public void Message_FromOneClient_ArrivesDecryptedAtTheOther()
        {
            int organizationSys = SignedInBoard.Board.CurrentUser.OrganizationSys;
            using (ChatServer.Server server = new ChatServer.Server())
            {
                server.Start(0);
                using (Client ann = new Client(server.Port, "ann", 1, "Ann Able", organizationSys))
                using (Client bob = new Client(server.Port, "bob", 2, "Bob Baker", organizationSys))
                {
                    // As ChatForm.Send writes it.
                    ChatMessage message = ann.Identify(ChatMessageType.Message);
                    message.MessageID = Guid.NewGuid();
                    message.WindowID = Guid.NewGuid();
                    message.ToUserName.Add("bob2");
                    message.Message = "Hello, Bob – über the server";
                    message.ContentType = ContectType.Text;
                    ann.Send(message);

                    ChatMessage read = bob.WaitFor(m => m.MessageID == message.MessageID);
                    Assert.True(read.IsEncrypted);
                    Assert.Equal(ChatMessageType.Message, read.ChatMessageType);
                    Assert.Equal("Hello, Bob – über the server", read.Message);
                    Assert.Equal("ann1", read.FromUserName);
                    Assert.Equal(message.WindowID, read.WindowID);
                }
            }
        }

        [Fact]
        public void Disconnect_IsToldToTheOthersWithTheOnlineList()
        {
            int organizationSys = SignedInBoard.Board.CurrentUser.OrganizationSys;
            using (ChatServer.Server server = new ChatServer.Server())
            {
                server.Start(0);
                using (Client ann = new Client(server.Port, "ann", 1, "Ann Able", organizationSys))
                {
                    using (Client bob = new Client(server.Port, "bob", 2, "Bob Baker", organizationSys))
                        ann.WaitFor(m => m.OnlineUser.Count == 2);

                    ChatMessage list = ann.WaitFor(m => m.OfflineUser.Count > 0);
                    Assert.Equal(new[] { "ann1" }, list.OnlineUser.Select(u => u.UserNameSys));
                    Assert.Equal("bob2", Assert.Single(list.OfflineUser).UserNameSys);
                    Assert.Equal("Bob Baker", Assert.Single(list.OfflineUser).GetFullName());
                }
            }
        }

        /// <summary>
        /// One client connection in the manner of ChatClass, for a user of its own.
        /// </summary>
        private sealed class Client : IDisposable
        {
            private readonly Winsock socket = new Winsock { LegacySupport = true };
            private readonly BlockingCollection<ChatMessage> arrived = new BlockingCollection<ChatMessage>();
            private readonly string userName;
            private readonly int userSys;
            private readonly string fullName;
            private readonly int organizationSys;
            private string pending = string.Empty;

            public Client(int port, string userName, int userSys, string fullName, int organizationSys)
            {
                this.userName = userName;
                this.userSys = userSys;
                this.fullName = fullName;
                this.organizationSys = organizationSys;
                socket.DataArrival += (s, e) => Read();
                socket.Connected += (s, e) => Send(Identify(ChatMessageType.ConnectionRequest));
                socket.Connect("localhost", port);
                Assert.Equal(ChatMessageAction.Accepted, WaitFor(m => m.ChatMessageType == ChatMessageType.Server).ChatMessageAction);
            }

            /// <summary>A message from this user, filled as ChatMessage.FillWithMyUserInfo does.</summary>
            public ChatMessage Identify(ChatMessageType type)
            {
                ChatMessage message = new ChatMessage();
                message.ChatMessageType = type;
                message.SetFromUserName(userName, userSys);
                message.FromFullName = fullName;
                message.FromContactSys = 1000 + userSys;
                message.OrganizationSys = organizationSys;
                message.ChatVersionString = "2.2";
                message.TimeStamp = DateTime.Now;
                return message;
            }

            public void Send(ChatMessage message)
            {
                message.IsEncrypted = true;
                socket.Send(message.Generate());
            }

            /// <summary>The next message that matches, skipping the others.</summary>
            public ChatMessage WaitFor(Func<ChatMessage, bool> match)
            {
                while (true)
                {
                    Assert.True(arrived.TryTake(out ChatMessage message, TimeSpan.FromSeconds(10)), "Nothing more came from the chat server.");
                    if (match(message))
                        return message;
                }
            }

            private void Read()
            {
                lock (arrived)
                {
                    pending += socket.Get<string>();
                    int end;
                    while ((end = pending.IndexOf(ChatMessage.EndTag, StringComparison.Ordinal)) >= 0)
                    {
                        end += ChatMessage.EndTag.Length;
                        foreach (ChatMessage message in ChatMessage.Extract(pending.Substring(0, end)))
                            arrived.Add(message);
                        pending = pending.Substring(end);
                    }
                }
            }

            public void Dispose()
            {
                socket.Close();
            }
        }
    }
}
