using System;
using System.Collections.Concurrent;
using System.Threading;
using CydeDor;
using HelperLibrary;
using Winsocks;
using Xunit;

namespace CydeDor.Tests.Chat
{
    /// <summary>
    /// A chat message as ChatClass sends it (ChatMessage.Generate, encrypted, through its Winsock
    /// in legacy mode) and as the other client reads it (Get, then ChatMessage.Extract).
    /// </summary>
    public class ChatMessageTransportTests
    {
        [Fact]
        public void EncryptedChatMessage_ArrivesDecryptedAtTheOtherClient()
        {
            DABoard board = SignedInBoard.Board;
            using (Winsock server = new Winsock { LegacySupport = true })
            using (Winsock receiver = new Winsock { LegacySupport = true })
            using (Winsock sender = new Winsock { LegacySupport = true })
            {
                BlockingCollection<string> arrived = new BlockingCollection<string>();
                ManualResetEventSlim connected = new ManualResetEventSlim();
                server.ConnectionRequest += (s, e) => receiver.Accept(e.Client);
                receiver.DataArrival += (s, e) => arrived.Add(receiver.Get<string>());
                sender.Connected += (s, e) => connected.Set();
                server.Listen(0);
                sender.Connect("localhost", server.LocalPort);
                Assert.True(connected.Wait(TimeSpan.FromSeconds(10)));

                ChatMessage message = ChatMessage.Create(ChatMessageType.Message, board.CurrentUser.UserSys, board.CurrentUser.ContactSys,
                    "Pat Phone", board.CurrentUser.UserName, "Hello, över there");
                message.ToUserName.Add("someone");
                message.IsEncrypted = true;
                string raw = message.Generate();
                Assert.Contains(ChatMessage.EncryptedTag, raw);
                Assert.DoesNotContain("there", raw);
                sender.Send(raw);

                string received = string.Empty;
                while (!received.Contains(ChatMessage.EndTag))
                {
                    Assert.True(arrived.TryTake(out string part, TimeSpan.FromSeconds(10)));
                    received += part;
                }
                ChatMessage read = Assert.Single(ChatMessage.Extract(received));
                Assert.True(read.IsEncrypted);
                Assert.Equal("Hello, över there", read.Message);
                Assert.Equal(message.MessageID, read.MessageID);
                Assert.Equal(ChatMessageType.Message, read.ChatMessageType);
            }
        }
    }
}
