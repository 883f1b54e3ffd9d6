/*
 * Runs the Sync screen over the Outlook that the program itself opens. The test saves two
 * appointments, for tomorrow and the day after at 10:00, opens the screen in its All mode and
 * waits until it has loaded. It ticks those two appointments and the first contact row for sync,
 * then presses OK. It then waits until each appointment's entry ID yields exactly one future
 * status for the user, and until the contacts folder holds one item.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CydeDor;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// The desktop program's Sync screen on the Outlook it opens as installed (stubs/Office's
    /// in-memory Outlook, registered by stubs/Office/register.sh).
    /// </summary>
    public class OutlookSyncTests
    {
        [Fact]
        public void SyncScreenBringsAppointmentsInAsFutureStatusesAndPushesAContact()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                Microsoft.Office.Interop.Outlook.Application outlook = EIOBoardData.Actions.OutlookApplication;
                string[] entryIDs = new[] { 1, 2 }.Select(day =>
                {
                    AppointmentItem item = (AppointmentItem)outlook.CreateItem(OlItemType.olAppointmentItem);
                    item.Subject = "Visit " + day;
                    item.Start = DateTime.Today.AddDays(day).AddHours(10);
                    item.End = item.Start.AddHours(1);
                    // Saving assigns the EntryID that the sync grid's OutlookEntryID cells and the
                    // future-status lookup below are matched by.
                    item.Save();
                    return item.EntryID;
                }).ToArray();

                EIOBoardData.OpenSyncForm(SyncFormMode.All);
                SyncForm form = EIOBoardData.syncForm;
                Assert.True(ProgramShell.WaitFor(() => form.DataStatus == AsyncLoadDataStatus.Loaded));
                DataGridView calendar = (DataGridView)form.Controls.Find("dgvCalendar", true).Single();
                DataGridView contacts = (DataGridView)form.Controls.Find("dgvContacts", true).Single();
                foreach (DataGridViewRow row in calendar.Rows.Cast<DataGridViewRow>().Where(r => entryIDs.Contains(r.Cells["OutlookEntryID"].Value)))
                    row.Cells["Sync"].Value = true;
                contacts.Rows[0].Cells["Sync"].Value = true;
                ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick();

                int contactSys = EIOBoardData.DABoard.CurrentUser.ContactSys;
                // The lookup gives no date range and only the entry ID. Exactly one row per ID
                // means each appointment came in once, not twice.
                Assert.True(ProgramShell.WaitFor(() => entryIDs.All(id => EIOBoardData.DABoard.GetFutureStatuses(contactSys, null, null, id).Tables[0].Rows.Count == 1)));
                Assert.True(ProgramShell.WaitFor(() => outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items.Count == 1));
            });
        }
    }
}
