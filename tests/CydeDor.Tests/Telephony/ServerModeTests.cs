using System;
using System.Reflection;
using System.Windows.Forms;
using CydeDor.DataAccess;
using CydeDor.Forms.Call;
using CydeDor.Forms.Call.CallUC;
using MySqlConnector;
using Telephony;
using Xunit;

namespace CydeDor.Tests.Telephony
{
    /// <summary>
    /// TAPI server mode: the organisation's settings set as the README sets them, TAPIController
    /// sends the call through ChatClass to the chat server (the stand-in, over its exchange), and
    /// ChatClass takes the server's call events into the call history.
    /// </summary>
    public class ServerModeTests
    {
        [Fact]
        public void CallDialledThroughTheChatServer_IsRecordedAndDropped()
        {
            DABoard board = SignedInBoard.Board;
            InServerMode("2301", () =>
            {
                DateTime from = DateTime.Now.AddMinutes(-1);
                TAPIController.Dial("5550301");
                Line line = Exchange.OpenLine(Exchange.ProviderName, "2301");
                Assert.True(ProgramShell.WaitFor(() => line.Calls.Length == 1, 20));
                int callId = line.Calls[0].Id;
                Assert.True(ProgramShell.WaitFor(() => EIOBoardData.ChatClass.CallHistoryDictionary.ContainsKey(callId), 20));
                Assert.Contains(CallHistory.Create(board.GetCallHistory(board.CurrentUser.ContactSys, from, DateTime.Now.AddMinutes(1))),
                    call => call.CalledNumber == "5550301" && call.IsServerMode);
                TAPIController.Action("5550301", TAPIActions.TAPIDrop);
                Assert.True(ProgramShell.WaitFor(() => !EIOBoardData.ChatClass.CallHistoryDictionary.ContainsKey(callId), 20));
                Assert.Empty(line.Calls);
            });
        }

        [Fact]
        public void CallTransferredFromTheDialer_WithTheTAPILogOn_ShowsNoError()
        {
            InServerMode("2302", () =>
            {
                EIOBoardData.DASettings.TAPILogEnabled = EIOBoardData.DASettings.EnableDialerSetting = true;
                EIOBoardData.OpenDialerForm();
                TAPIController.Dial("5550302");
                Assert.True(ProgramShell.WaitFor(() => EIOBoardData.DialerForm.CanTransfer(), 20));
                // The dialer's Transfer, then a number typed in its Contacts panel and Return.
                BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                typeof(Dialer).GetMethod("Transfer", own).Invoke(EIOBoardData.DialerForm, null);
                ContactUC contacts = (ContactUC)typeof(Dialer).GetField("contactsUC", own).GetValue(EIOBoardData.DialerForm);
                ComboBox number = (ComboBox)typeof(ContactUC).GetField("cboContacts", own).GetValue(contacts);
                number.Text = "5550303";
                typeof(ContactUC).GetMethod("cboContacts_KeyDown", own).Invoke(contacts, new object[] { number, new KeyEventArgs(Keys.Return) });
                Assert.True(ProgramShell.WaitFor(() => Exchange.OpenLine(Exchange.ProviderName, "2302").Calls.Length == 0, 20));
                Assert.False(ProgramShell.IsMessageShown("NullReferenceException"));
            });
        }

        [Fact]
        public void HeldCall_CanBeHungUpFromTheDialer()
        {
            InServerMode("2303", () =>
            {
                // A dialer left by an earlier test (its lines as that test left them) is not this one's.
                EIOBoardData.DialerForm?.Dispose();
                EIOBoardData.DASettings.EnableDialerSetting = true;
                EIOBoardData.OpenDialerForm();
                Line line = Exchange.OpenLine(Exchange.ProviderName, "2303");
                TAPIController.Dial("5550304");
                Assert.True(ProgramShell.WaitFor(() => line.Calls.Length == 1 && line.Calls[0].State == LineCallState.Connected, 20));
                TAPIController.Action("5550304", TAPIActions.TAPIHold);
                Assert.True(ProgramShell.WaitFor(() => line.Calls[0].State == LineCallState.OnHold, 20));
                // Once the dialer shows the held call (its Hold button reads UN HOLD), its dial
                // button (Drop during a call) hangs the call up.
                BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                DialerUC dialer = (DialerUC)typeof(Dialer).GetField("dialerUC", own).GetValue(EIOBoardData.DialerForm);
                Button hold = (Button)typeof(DialerUC).GetField("btnHold", own).GetValue(dialer);
                Button hangUp = (Button)typeof(DialerUC).GetField("btnDial", own).GetValue(dialer);
                Assert.True(ProgramShell.WaitFor(() => hold.Text == "UN HOLD", 20));
                Assert.True(hangUp.Enabled, "The dialer's hang-up button is disabled while the call is on hold.");
                hangUp.PerformClick();
                Assert.True(ProgramShell.WaitFor(() => line.Calls.Length == 0, 20));
            });
        }

        /// <summary>
        /// Runs the action on the program's thread with the organisation in TAPI server mode, the
        /// user on the extension and the program connected to a chat server of its own.
        /// </summary>
        internal static void InServerMode(string extension, Action action)
        {
            DABoard board = SignedInBoard.Board;
            Exchange.AnswerDelay = TimeSpan.Zero;
            using (ChatServer.Server server = new ChatServer.Server())
            {
                server.Start(0);
                using (MySqlConnection connection = new MySqlConnection(board.ConnectionString))
                using (MySqlCommand command = new MySqlCommand("UPDATE OrganizationSettings SET ChatServer = 'localhost', ChatServerPort = @port, " +
                    "EnableTAPIFromServer = 1, EnableTAPI = 1, EnableDialer = 1, IsTAPIServerMode = 1, KeepCallHistory = 1 WHERE OrganizationSys = @org", connection))
                {
                    command.Parameters.AddWithValue("@port", server.Port);
                    command.Parameters.AddWithValue("@org", board.CurrentUser.OrganizationSys);
                    connection.Open();
                    command.ExecuteNonQuery();
                }
                ProgramShell.Run(() =>
                {
                    try
                    {
                        EIOBoardData.DASettings.IsDefOnCallStatus = false;
                        board.CurrentUser.Ext = extension;
                        board.RefreshCache();
                        EIOBoardData.ChatClass.Stop();
                        EIOBoardData.ChatClass.Start();
                        // Accepted, with no reconnect pending (a retry armed before would replace the connection).
                        Assert.True(ProgramShell.WaitFor(() => EIOBoardData.ChatClass.IsConnectionAcceptReceived && EIOBoardData.ChatClass.ReconnectCounter == null, 20));
                        ProgramShell.WaitFor(() => false, 2);
                        action();
                    }
                    finally
                    {
                        EIOBoardData.ChatClass.Stop();
                    }
                });
            }
        }
    }
}
