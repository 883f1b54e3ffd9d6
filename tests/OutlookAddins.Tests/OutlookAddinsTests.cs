/*
 * Drives the EIOBoard Outlook add-in in an in-memory Outlook shared through OutlookFixture. It
 * checks that ribbon choices persist on an appointment, that saved or moved appointments become
 * exactly one future status on the board, and that logging out with a log-off status stores that
 * status silently. Work that must run on Outlook's thread goes through outlook.OnUI. Effects that
 * arrive later, such as ribbon loading and board syncing, are awaited with outlook.WaitFor.
 * Settings a test changes stay on the shared board unless the test resets them.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Threading;
using CydeDor;
using CydeDor.DataAccess;
using EIOBoard_Outlook_Addin_Ext;
using HelperLibrary;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using OutlookAddIn = Microsoft.Office.Tools.Outlook.OutlookAddIn;

namespace OutlookAddins.Tests
{
    /// <summary>
    /// The two add-ins in the in-memory Outlook, with the board logged in (OutlookFixture). The
    /// tests share one Outlook and one board: they run one after the other.
    /// </summary>
    public class OutlookAddinsTests : IClassFixture<OutlookFixture>
    {
        private readonly OutlookFixture outlook;

        public OutlookAddinsTests(OutlookFixture outlook)
        {
            this.outlook = outlook;
        }

        /// <summary>
        /// The appointment starts at 10:00 a given number of days ahead and lasts one hour; for
        /// example, daysAhead 3 gives 10:00 to 11:00 three days from today.
        /// </summary>
        private AppointmentItem NewAppointment(string subject, int daysAhead)
        {
            AppointmentItem item = (AppointmentItem)outlook.Outlook.CreateItem(OlItemType.olAppointmentItem);
            item.Subject = subject;
            item.Start = DateTime.Today.AddDays(daysAhead).AddHours(10);
            item.End = item.Start.AddHours(1);
            return item;
        }

        /// <summary>Opens the appointment's window and waits for its EIOBoard ribbon to load.</summary>
        private EBRibbon Open(AppointmentItem item, out Inspector inspector)
        {
            Inspector window = outlook.OnUI(() => item.GetInspector);
            // Single asserts that the window carries exactly one ribbon, and waiting for IsLoaded
            // keeps the test from reading controls before the ribbon has set them.
            EBRibbon ribbon = (EBRibbon)OutlookAddIn.RibbonsOf(window).Single();
            outlook.WaitFor(() => ribbon.IsLoaded);
            inspector = window;
            return ribbon;
        }

        private static T Control<T>(OfficeRibbon ribbon, string name) where T : RibbonControl
        {
            // Searches every group of every tab for a control of type T with that name. Single
            // throws if none or several match.
            return ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).OfType<T>().Single(c => c.Name == name);
        }

        [Fact]
        public void RibbonChoices_SavedOnAppointment_AreReadBackWhenItIsOpenedAgain()
        {
            AppointmentItem item = NewAppointment("Ribbon choices", 2);
            outlook.OnUI(() => item.Save());

            Inspector inspector;
            EBRibbon ribbon = Open(item, out inspector);
            RibbonCheckBox sync = Control<RibbonCheckBox>(ribbon, "chkSync");
            RibbonDropDown status = Control<RibbonDropDown>(ribbon, "ddStatus");
            Assert.False(sync.Checked);
            // Takes the last item that is not already selected, so the saved choice differs from
            // the initial one and its survival across the reopen means something.
            RibbonDropDownItem choice = status.Items.Last(i => i != status.SelectedItem);
            outlook.OnUI(() =>
            {
                sync.PerformClick();
                status.PerformSelect(choice);
                ((InMemoryOutlook.OutlookInspector)inspector).Close(OlInspectorClose.olSave);
            });

            EBRibbon reopened = Open(item, out inspector);
            // A new EBRibbon on reopening means the checked box and selection read below must come
            // from what was saved on the appointment, not from the old ribbon.
            Assert.NotSame(ribbon, reopened);
            Assert.True(Control<RibbonCheckBox>(reopened, "chkSync").Checked);
            Assert.Equal(Convert.ToInt32(choice.Tag), Convert.ToInt32(Control<RibbonDropDown>(reopened, "ddStatus").SelectedItem.Tag));
            Assert.True(Control<RibbonDropDown>(reopened, "ddStatus").Enabled);
            outlook.OnUI(() => ((InMemoryOutlook.OutlookInspector)inspector).Close(OlInspectorClose.olDiscard));
        }

        [Fact]
        public void AppointmentAddedToCalendar_ReachesTheBoardAsFutureStatus()
        {
            int outStatusSys = outlook.OnUI(() => EIOBoardData.DABoard.OutStatusSys);
            outlook.OnUI(() =>
            {
                // With both syncs on and the busy-sync status set to the board's out status, a
                // saved appointment should yield a future status with that status. The test waits
                // for the calendar monitor to initialize before saving.
                EIOBoardData.DASettings.AutoSync = true;
                EIOBoardData.DASettings.AutoBusySync = true;
                EIOBoardData.DASettings.AutoBusySyncStatus = outStatusSys;
            });
            outlook.WaitFor(() => outlook.Core.CalendarMonitor.IsInitialized);

            AppointmentItem item = NewAppointment("Dentist", 3);
            outlook.OnUI(() => item.Save());

            int contactSys = EIOBoardData.DABoard.CurrentUser.ContactSys;
            DataTable futureStatuses = null;
            // Polls the board for future statuses tied to this appointment's EntryID until a row
            // appears, keeping the last table read so its first row can be checked.
            outlook.WaitFor(() => (futureStatuses = EIOBoardData.DABoard.GetFutureStatuses(contactSys, null, null, item.EntryID).Tables[0]).Rows.Count > 0);
            DataRow row = futureStatuses.Rows[0];
            Assert.Equal(outStatusSys, Convert.ToInt32(row["StatusSys"]));
            Assert.Equal(item.Start, Convert.ToDateTime(row["StartDate"]));
        }

        [Fact]
        public void AppointmentAddedWithRibbonChoices_MovedInOutlook_MovesItsOneFutureStatus()
        {
            AppointmentItem item = NewAppointment("Moved", 4);
            Inspector inspector;
            EBRibbon ribbon = Open(item, out inspector);
            outlook.OnUI(() =>
            {
                Control<RibbonCheckBox>(ribbon, "chkSync").PerformClick();
                ((InMemoryOutlook.OutlookInspector)inspector).Close(OlInspectorClose.olSave);
            });
            int contactSys = EIOBoardData.DABoard.CurrentUser.ContactSys;
            Func<DataRow[]> statuses = () => EIOBoardData.DABoard.GetFutureStatuses(contactSys, null, null, item.EntryID).Tables[0].Select();
            outlook.WaitFor(() => statuses().Length == 1);

            Open(item, out inspector);
            outlook.OnUI(() =>
            {
                item.Start = item.Start.AddDays(1).AddHours(2);
                item.End = item.Start.AddHours(1);
                ((InMemoryOutlook.OutlookInspector)inspector).Close(OlInspectorClose.olSave);
            });
            // Waiting for exactly one row at the new start shows that the move updated the
            // existing future status instead of adding a second one.
            outlook.WaitFor(() => statuses().Length == 1 && Convert.ToDateTime(statuses()[0]["StartDate"]) == item.Start);
        }

        [Fact]
        public void LogOut_WithALogOffStatus_StoresItAndShowsNoMessage()
        {
            // The manager thread past its first seconds (the sign-up's queued log-off and on have
            // run): the log-off's status is then set at once, as in a running Outlook.
            bool started = false;
            outlook.OnUI(() => EIOBoardData.ManagerThread.EnqueueEventUsingTimer((EventHandler)delegate { started = true; }, EventArgs.Empty));
            // The flag is set on the manager thread, so WaitFor polls it until the queued handler
            // has run.
            outlook.WaitFor(() => started);
            int outStatusSys = outlook.OnUI(() => EIOBoardData.DABoard.OutStatusSys);
            ConcurrentQueue<string> messages = new ConcurrentQueue<string>();
            // Every message box about to show is recorded and cancelled, so none blocks the test
            // and Assert.Empty can prove none was raised.
            EventHandler<AdvMessageBoxEventArgs> shown = (sender, e) => { messages.Enqueue(e.Text); e.Cancel = true; };
            // The status thread's reload of the board is held until the log-out has cleared the user.
            DelegateBDChanged held = type => SpinWait.SpinUntil(() => Thread.CurrentThread.Name != "SetStatusAsync" || EIOBoardData.DABoard.CurrentUser == null, 10000);
            AdvMessageBox.BeforeShow += shown;
            // On a thread named SetStatusAsync, held spins for up to 10 seconds until CurrentUser
            // is null; on any other thread it returns at once.
            DAUser.CurrentObject.DataChanged += held;
            try
            {
                // As the add-in's unload and the board's Sign Out: log-off status Out, then log out.
                outlook.OnUI(() =>
                {
                    EIOBoardData.DASettings.IsDefLogoutStatus = true;
                    EIOBoardData.DASettings.DefLogoutStatus = outStatusSys;
                    EIOBoardData.LogOut(LoggedOutMode.User);
                });
                // Logging in again lets the board's StatusSys be read, and it must then equal the
                // out status that the log-off stored.
                outlook.OnUI(CydeDor.Tests.ProgramShell.LogIn);

                Assert.Equal(outStatusSys, EIOBoardData.DABoard.StatusSys);
                Assert.Empty(messages);
            }
            finally
            {
                // Handlers are detached and IsDefLogoutStatus is reset in finally, even when an
                // assertion fails, so later tests on the shared board start as before.
                DAUser.CurrentObject.DataChanged -= held;
                AdvMessageBox.BeforeShow -= shown;
                outlook.OnUI(() => EIOBoardData.DASettings.IsDefLogoutStatus = false);
            }
        }
    }
}
