/*
 * Drives calls through TAPI objects registered on numbered extensions of the Exchange line, with
 * ChatClass's handlers attached to the call events, and checks what the application does with
 * them: the call states raised, ChatClass's in-progress call dictionary, the stored call history,
 * the log, and the user's status at call start and end. The later tests open the call history
 * viewer and the dialer's History panel, reach private controls through reflection, and check what
 * a user would see or trigger there. Each test uses its own extension (2201 to 2205) and called
 * number so that its calls and history rows can be told apart. Lines and forms are released in
 * finally blocks, so a failed assertion leaves nothing behind for the next test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using CydeDor.Forms.Call;
using CydeDor.Forms.Call.CallUC;
using GlobalTAPI;
using GlobalTAPICommon;
using HelperLibrary;
using Telephony;
using Xunit;

namespace CydeDor.Tests.Telephony
{
    /// <summary>
    /// A call on the stand-in line, its events handed to ChatClass's call handlers as
    /// EIOBoardData.StartTAPIObj wires them, and the call history that ChatClass records.
    /// </summary>
    public class CallHistoryTests
    {
        /// <summary>
        /// The settings before registration turn off status changes and the dialer popup, so that
        /// only the call history and logging paths react to the call, and turn on TAPI logging so
        /// that the log check can find the state change.
        /// </summary>
        [Fact]
        public void PlacedCall_GoesDialingConnectedIdle_AndIsRecordedInCallHistory()
        {
            DABoard board = SignedInBoard.Board;
            DACompanySettings.Settings.KeepCallHistory = true;
            EIOBoardData.DASettings.IsDefOnCallStatus = false;
            EIOBoardData.DASettings.IsDefFinishCallStatus = false;
            EIOBoardData.DASettings.ShowDialerOnEvent = false;
            EIOBoardData.DASettings.TAPILogEnabled = true;
            Exchange.AnswerDelay = TimeSpan.Zero;
            ChatClass chat = EIOBoardData.ChatClass;
            List<string> states = new List<string>();
            TAPI tapi = new TAPI(600);
            tapi.NewCall += chat.NewTAPICall;
            tapi.CallStateChanged += chat.NewTAPICallStateChanged;
            tapi.AddressStatusChanged += (s, e) => chat.NewTAPIMessagedReceived(s, e);
            // These recorders are subscribed after ChatClass's handlers, and they collect the
            // state name of the new call followed by each state change, which gives the sequence
            // that is checked below.
            tapi.NewCall += (s, e) => states.Add(e.CallState.ToString());
            tapi.CallStateChanged += (s, e) => states.Add(e.CallState.ToString());
            // The test expects RegisterTAPI to return 1 for the extension before any call is
            // placed on it.
            Assert.Equal(1, tapi.RegisterTAPI(Exchange.ProviderName, "2201"));
            try
            {
                // The history query runs from one minute back to one minute ahead, so the call's
                // record falls inside the window even if its timestamps are not exact.
                DateTime from = DateTime.Now.AddMinutes(-1);
                tapi.Dial(Exchange.ProviderName, "2201", "5550201");
                // Single() also checks that the dial left exactly one call on the line; its Id is
                // the key that ChatClass uses for the call.
                int callId = Exchange.OpenLine(Exchange.ProviderName, "2201").Calls.Single().Id;
                Assert.True(chat.CallHistoryDictionary.ContainsKey(callId));
                tapi.DropCall(Exchange.ProviderName, "2201", "5550201");

                Assert.Equal(new[] { "Dialing", "Ringback", "Connected", "Idle" }, states);
                // When the call drops, ChatClass removes its entry from the in-progress
                // dictionary, and the finished call is expected to be in the stored history
                // instead.
                Assert.False(chat.CallHistoryDictionary.ContainsKey(callId));
                // The user's other calls of the minute (the server mode's test) are not this one.
                Assert.Single(CallHistory.Create(board.GetCallHistory(board.CurrentUser.ContactSys, from, DateTime.Now.AddMinutes(1))), c => c.CalledNumber == "5550201");
                // The row is looked for only among the 20 rows that GetLogLines returns.
                Assert.Contains(EIOBoardData.DASQLite.GetLogLines(20).Rows.Cast<System.Data.DataRow>(),
                    row => (string)row["Type"] == "CallStateChanged" && ((string)row["Message"]).StartsWith("Call State Changed to Connected"));
            }
            finally
            {
                tapi.Shutdown();
            }
        }

        [Fact]
        public void CallEnd_SetsTheStatusSetForTheEndOfACall()
        {
            DABoard board = SignedInBoard.Board;
            EIOBoardData.DASettings.IsDefOnCallStatus = EIOBoardData.DASettings.IsDefFinishCallStatus = true;
            EIOBoardData.DASettings.ShowUpdateStatusOnCall = EIOBoardData.DASettings.ShowUpdateStatusOnFinishCall = false;
            // The status is reloaded on every call to this function, so each poll in WaitFor reads
            // the status as it stands at that moment.
            Func<int?> status = () =>
            {
                DACurrentStatus.CurrentObject.Reload(board);
                return DAUser.CurrentObject.FindByContactSys(board.CurrentUser.ContactSys).StatusSys;
            };
            // The status on the call differs from the one before, so that the test sees it set.
            BDStatus[] statuses = DAStatus.FilterList().Where(s => s.StatusSys != status() && !s.RequireComment && !s.RequireReturnTime).Take(2).ToArray();
            EIOBoardData.DASettings.DefOnCallStatus = statuses[0].StatusSys;
            EIOBoardData.DASettings.DefFinishCallStatus = statuses[1].StatusSys;
            Exchange.AnswerDelay = TimeSpan.Zero;
            TAPI tapi = new TAPI(600);
            tapi.AddressStatusChanged += (s, e) => EIOBoardData.ChatClass.NewTAPIMessagedReceived(s, e);
            Assert.Equal(1, tapi.RegisterTAPI(Exchange.ProviderName, "2202"));
            try
            {
                tapi.Dial(Exchange.ProviderName, "2202", "5550202");
                // WaitFor reports whether the condition came true within its limit of 20, because
                // the status changes after the call events and not during Dial.
                Assert.True(ProgramShell.WaitFor(() => status() == statuses[0].StatusSys, 20));
                tapi.DropCall(Exchange.ProviderName, "2202", "5550202");
                Assert.True(ProgramShell.WaitFor(() => status() == statuses[1].StatusSys, 20));

                // "[Previous Status]" (-1) restores the status before the call.
                EIOBoardData.DASettings.DefFinishCallStatus = -1;
                tapi.Dial(Exchange.ProviderName, "2202", "5550202");
                Assert.True(ProgramShell.WaitFor(() => status() == statuses[0].StatusSys, 20));
                tapi.DropCall(Exchange.ProviderName, "2202", "5550202");
                // The status before this second call was statuses[1], set when the first call
                // ended, so restoring the previous status leads to statuses[1] again.
                Assert.True(ProgramShell.WaitFor(() => status() == statuses[1].StatusSys, 20));
            }
            finally
            {
                tapi.Shutdown();
                // Only the switch is turned back off. DefFinishCallStatus stays at -1.
                EIOBoardData.DASettings.IsDefFinishCallStatus = false;
            }
        }

        [Fact]
        public void CallHistoryViewer_ShowsTheCallsNumbersAndNames()
        {
            DABoard board = SignedInBoard.Board;
            // The number is built from the time of day, so the row is new to this run. At
            // 14:03:27, for example, it is "555140327".
            string number = "555" + DateTime.Now.ToString("HHmmss");
            board.InsertCallHistory(null, board.CurrentUser.ContactSys, false, "2203", "Sam Shell", false, false, "Far End", number, 1, 1, 1, 1, true, true, 2, null);
            ProgramShell.Run(() =>
            {
                EIOBoardData.OpenCallHistoryViewer(null, board.CurrentUser.ContactSys);
                // Single() needs exactly one open viewer, which is why every test that opens one
                // closes it in its finally block.
                CallHistoryForm form = Application.OpenForms.OfType<CallHistoryForm>().Single();
                BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                object viewer = typeof(CallHistoryForm).GetField("callHistoryViewerUC", own).GetValue(form);
                DataGridView grid = (DataGridView)viewer.GetType().GetField("dgvHistory", own).GetValue(viewer);
                try
                {
                    // The rows are polled because the grid can fill after the viewer opens. A row
                    // matches only if both its number and its name match the inserted record.
                    Assert.True(ProgramShell.WaitFor(() => grid.Rows.Cast<DataGridViewRow>().Any(r =>
                        number.Equals(r.Cells["ColumnCalledNumber"].Value) && "Far End".Equals(r.Cells["ColumnCalledName"].Value)), 20));
                    // The buttons keep their access keys ("&Search" reads "Search", S underlined).
                    Assert.True(((Button)viewer.GetType().GetField("btnSearch", own).GetValue(viewer)).UseMnemonic);
                }
                finally
                {
                    form.Close();
                }
            });
        }

        [Fact]
        public void CallHistoryPrint_CarriesEachCellsWholeText()
        {
            DABoard board = SignedInBoard.Board;
            string number = "555" + DateTime.Now.ToString("HHmmss");
            board.InsertCallHistory(null, board.CurrentUser.ContactSys, false, "2204", "Sam Shell", false, true, "Far End", number, 1, 1, 1, 1, true, true, 2, null);
            ProgramShell.Run(() =>
            {
                EIOBoardData.OpenCallHistoryViewer(null, board.CurrentUser.ContactSys);
                CallHistoryForm form = Application.OpenForms.OfType<CallHistoryForm>().Single();
                BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                CallHistoryViewerUC viewer = (CallHistoryViewerUC)typeof(CallHistoryForm).GetField("callHistoryViewerUC", own).GetValue(form);
                AdvDataGridView grid = (AdvDataGridView)typeof(CallHistoryViewerUC).GetField("dgvHistory", own).GetValue(viewer);
                List<Bitmap> pages = new List<Bitmap>();
                // Pages are printed onto bitmaps collected in the pages list, not sent to a
                // printer, so that the test can inspect the pixels of the first page.
                grid.PrintDocument.PrintController = new PagesOnBitmaps(pages);
                try
                {
                    Assert.True(ProgramShell.WaitFor(() => grid.Rows.Cast<DataGridViewRow>().Any(r => number.Equals(r.Cells["ColumnCalledNumber"].Value)), 20));
                    // Only this call is printed.
                    grid.CurrentCell = null;
                    grid.Rows.Cast<DataGridViewRow>().ToList().ForEach(r => r.Visible = number.Equals(r.Cells["ColumnCalledNumber"].Value));
                    viewer.btnPrint_Click(null, EventArgs.Empty);

                    // Under the rule below the headers, the call's row is one line of text: each value
                    // (the call's date and time, the number, the TAPI mode) fits its column as on screen.
                    Func<int, int, bool> ink = (x, y) => pages[0].GetPixel(x, y).GetBrightness() < 0.6f;
                    // The rule is the first pixel row whose pixels from x 72 through 371 are all
                    // darker than a brightness of 0.6.
                    int rule = Enumerable.Range(0, pages[0].Height).First(y => Enumerable.Range(72, 300).All(x => ink(x, y)));
                    bool[] inked = Enumerable.Range(rule + 2, 60).Select(y => Enumerable.Range(72, 648).Any(x => ink(x, y))).ToArray();
                    // The assertion counts runs of inked rows in the 60 rows below the rule. For
                    // example, [F,T,T,F,T] has runs starting at index 1 and index 4, which makes
                    // 2, so the test fails if a value wraps onto a second line.
                    Assert.Equal(1, inked.Where((line, i) => line && (i == 0 || !inked[i - 1])).Count());
                }
                finally
                {
                    form.Close();
                }
            });
        }

        [Fact]
        public void OutgoingCallsRecord_DoubleClickedInTheDialersHistory_DialsTheCalledNumber()
        {
            DABoard board = SignedInBoard.Board;
            // InServerMode runs the body on extension 2205, and calls are placed through
            // TAPIController instead of a local TAPI object.
            ServerModeTests.InServerMode("2205", () =>
            {
                DateTime from = DateTime.Now.AddMinutes(-1);
                Line line = Exchange.OpenLine(Exchange.ProviderName, "2205");
                TAPIController.Dial("5550205");
                Assert.True(ProgramShell.WaitFor(() => line.Calls.Length == 1, 20));
                int callId = line.Calls[0].Id;
                Assert.True(ProgramShell.WaitFor(() => EIOBoardData.ChatClass.CallHistoryDictionary.ContainsKey(callId), 20));
                TAPIController.Action("5550205", TAPIActions.TAPIDrop);
                // The call must be gone both from ChatClass's dictionary and from the line before
                // its history record is looked up.
                Assert.True(ProgramShell.WaitFor(() => !EIOBoardData.ChatClass.CallHistoryDictionary.ContainsKey(callId) && line.Calls.Length == 0, 20));
                int sys = CallHistory.Create(board.GetCallHistory(board.CurrentUser.ContactSys, from, DateTime.Now.AddMinutes(1)))
                    .First(c => c.CalledNumber == "5550205").CallHistorySys;

                // A new dialer's History panel, and the call's record in it double-clicked.
                EIOBoardData.DialerForm?.Dispose();
                EIOBoardData.DASettings.EnableDialerSetting = true;
                EIOBoardData.OpenDialerForm();
                BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                ((Button)typeof(Dialer).GetField("btnHistory", own).GetValue(EIOBoardData.DialerForm)).PerformClick();
                CallHistoryUC history = (CallHistoryUC)typeof(Dialer).GetField("historyUC", own).GetValue(EIOBoardData.DialerForm);
                Control panel = (Control)typeof(CallHistoryUC).GetField("flPanel1", own).GetValue(history);
                CallHistoryRecordUC record = null;
                // Records can appear after the panel opens, so the test polls for them. The lambda
                // assigns the record whose Index equals the call's CallHistorySys, and that record
                // is used on the next line.
                Assert.True(ProgramShell.WaitFor(() => (record = panel.Controls.OfType<CallHistoryRecordUC>().FirstOrDefault(r => r.Index == sys)) != null, 20));
                // OnDoubleClick is protected, so it is invoked through reflection. It raises the
                // DoubleClick event in the same way a user's double-click would.
                typeof(Control).GetMethod("OnDoubleClick", own).Invoke(record, new object[] { EventArgs.Empty });

                // The called number is dialled again (not the user's own extension).
                Assert.True(ProgramShell.WaitFor(() => line.Calls.Any(c => c.CalledId == "5550205"), 20),
                    "The record's double-click placed no call to the called number 5550205.");
                // The redialled call is dropped, and the test waits until the line is empty so
                // that the extension ends with no calls.
                TAPIController.Action("5550205", TAPIActions.TAPIDrop);
                Assert.True(ProgramShell.WaitFor(() => line.Calls.Length == 0, 20));
            });
        }
    }
}
