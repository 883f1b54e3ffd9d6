using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CydeDor;
using CydeDor.DataAccess;
using MySqlConnector;
using Xunit;

namespace CydeDor.Tests.Chat
{
    /// <summary>
    /// Chat as the program joins it, on the chat server's stand-in (stubs/chat-server): the
    /// organisation's chat server set as the README sets it, ChatClass connecting when the program
    /// reads the settings, a message sent from a chat window going out encrypted, and the ChatClass
    /// of the user's other connection opening it in a chat window.
    /// </summary>
    public class ChatTests
    {
        [Fact]
        public void MessageFromAChatWindowArrivesEncryptedAndOpensInTheOtherChatWindow()
        {
            const string text = "Hello, över there";
            int organizationSys = SignedInBoard.Board.CurrentUser.OrganizationSys;
            StringWriter log = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(log);
            using (ChatServer.Server server = new ChatServer.Server())
            {
                server.Start(0);
                using (MySqlConnection connection = new MySqlConnection(EIOBoardData.DABoard.ConnectionString))
                using (MySqlCommand command = new MySqlCommand("UPDATE OrganizationSettings SET ChatServer = 'localhost', ChatServerPort = @port, EncryptChat = 1 WHERE OrganizationSys = @org", connection))
                {
                    command.Parameters.AddWithValue("@port", server.Port);
                    command.Parameters.AddWithValue("@org", organizationSys);
                    connection.Open();
                    command.ExecuteNonQuery();
                }
                Trace.Listeners.Add(listener);
                try
                {
                    ProgramShell.Run(() =>
                    {
                        EIOBoardData.DABoard.RefreshCache();
                        // When a retry to the old, empty server is still under way, the program does
                        // not start again; its reconnect timer tries the new one up to 30 s later.
                        Assert.True(ProgramShell.WaitFor(() => EIOBoardData.ChatClass.IsConnectionAcceptReceived));
                        using (ChatClass other = new ChatClass())
                        {
                            other.Start();
                            Assert.True(ProgramShell.WaitFor(() => other.IsConnectionAcceptReceived, 20));

                            ChatForm window = EIOBoardData.ChatClass.OpenChatForm(DAUser.CurrentObject.FindByContactSys(EIOBoardData.DABoard.CurrentUser.ContactSys));
                            Field<TextBox>(window, "txtMessage").Text = text;
                            Field<Button>(window, "btnSend").PerformClick();

                            Assert.True(ProgramShell.WaitFor(() => other.ChatForms.Any(f => f.WindowID == window.WindowID && Field<RichTextBox>(f, "rtbConversation").Text.Contains(text)), 20));
                            other.CloseChatForms();
                            window.Close();
                        }
                    });
                }
                finally
                {
                    Trace.Listeners.Remove(listener);
                }
            }
            string[] received = log.ToString().Split('\n').Where(line => line.Contains("[Raw Chat Message Received]")).ToArray();
            Assert.Contains(received, line => line.Contains(ChatMessage.EncryptedTag));
            Assert.DoesNotContain(received, line => line.Contains(text));
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
