/*
 * Checks that deleting one calendar out of three leaves exactly the other two. The test saves
 * three calendar headers whose names end in a shared stamp. It shows the management form and waits
 * until those three rows are listed and the wait cursor is off. It then selects the middle
 * calendar by its key and presses delete while a timer answers the confirmation. Finally, the
 * remaining rows' keys must be the first and third calendars' keys, in that order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CydeDor;
using CydeDor.Forms.Calendar_Resources;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// Manage Calendars (CalendarManagementForm): a calendar deleted among others leaves the list.
    /// </summary>
    public class CalendarManagementTests
    {
        [Fact]
        public void DeletedCalendarLeavesTheList()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                // The stamp ends every saved name, so rows() keeps only this run's calendars,
                // however many others the list holds.
                string stamp = DateTime.Now.ToString("HHmmssfff");
                int[] calendars = new[] { "A", "B", "C" }.Select(name => Convert.ToInt32(EIOBoardData.DABoard.InsertUpdateCalendarHeaders(null,
                    "Team " + name + stamp, false, 1).Tables[0].Rows[0]["CalendarHeaderSys"])).ToArray();
                using (CalendarManagementForm form = new CalendarManagementForm())
                {
                    form.Show();
                    ListView list = (ListView)form.Controls.Find("lvCalendars", true).Single();
                    Func<ListViewItem[]> rows = () => list.Items.Cast<ListViewItem>().Where(i => i.Text.EndsWith(stamp)).ToArray();
                    Assert.True(ProgramShell.WaitFor(() => rows().Length == 3 && !form.UseWaitCursor));
                    rows().Single(i => ((CalendarHeaderItem)i.Tag).CalendarHeaderSys == calendars[1]).Selected = true;
                    Assert.True(ProgramShell.WaitFor(() => !form.UseWaitCursor));
                    // The confirmation (a plain message box) is answered Yes.
                    Timer answer = new Timer { Interval = 200 };
                    // A Windows Forms timer ticks on the UI thread, so it runs inside the
                    // confirmation's modal loop while the delete click below is still blocked. It
                    // retries every 200 ms until a Yes button appears on a modal form.
                    answer.Tick += (s, e) =>
                    {
                        // Ampersands are stripped because a mnemonic such as "&Yes" is part of the
                        // button text.
                        Button yes = Application.OpenForms.Cast<Form>().Where(f => f.Modal).SelectMany(f => f.Controls.OfType<Button>())
                            .FirstOrDefault(b => b.Text.Replace("&", string.Empty) == "Yes");
                        if (yes != null)
                        {
                            answer.Stop();
                            yes.PerformClick();
                        }
                    };
                    answer.Start();
                    ((Button)form.Controls.Find("btnDeleteCancel", true).Single()).PerformClick();
                    answer.Dispose();
                    Assert.Equal(new[] { calendars[0], calendars[2] }, rows().Select(i => ((CalendarHeaderItem)i.Tag).CalendarHeaderSys));
                }
            });
        }
    }
}
