/*
 * Exercises the schedule form through its own controls. Each test logs in, seeds data through
 * DABoard with a time stamp so its rows can be told apart, and opens the form with
 * OpenScheduleForm. It finds the form among the open ones and closes it in finally, where any
 * future statuses it added are also removed. Private toolbar buttons and the date navigator are
 * reached by reflection, and pointer and double-click events come from invoking DataGridView's
 * protected handlers. Modal dialogs are answered by Windows Forms timers that tick inside their
 * loops. Printed pages are read through ReadPreview, which counts text lines as runs of rows that
 * hold dark pixels.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CydeDor;
using HelperLibrary;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// The Schedule (ScheduleForm): the Resources Calendar's events, a status moved in place, an
    /// entry's tip, the List view of statuses.
    /// </summary>
    public class ScheduleTests
    {
        [Fact]
        public void ResourcesCalendarShowsAResourcesEventWithItsName()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string stamp = DateTime.Now.ToString("HHmmssfff");
                // The resource's name carries the stamp, so the row awaited below can only be this
                // run's booking. The event, from an hour ago to an hour ahead, is under way now.
                int resourceSys = board.InsertUpdateResource(null, board.CurrentUser.OrganizationSys, "Projector " + stamp, true);
                board.InsertUpdateEvents(new ArrayList<Item>
                {
                    new Item("Action", 2), new Item("OrganizationSys", board.CurrentUser.OrganizationSys), new Item("EventName", "Booked " + stamp),
                    new Item("UserSys", board.CurrentUser.UserSys), new Item("ResourceSysString", resourceSys.ToString()),
                    new Item("StartDateTime", DateTime.Now.AddHours(-1)), new Item("EndDateTime", DateTime.Now.AddHours(1))
                });
                EIOBoardData.OpenScheduleForm(ScheduleMode.Resource, null, null);
                ScheduleForm form = Application.OpenForms.OfType<ScheduleForm>().Single();
                try
                {
                    // The entries are read from a DataGridView that is the scheduler control's
                    // only grid child. In Resource mode its Subject and Resource cells must name
                    // the event and the resource on the same row.
                    DataGridView list = form.Controls.Find("schedulerControl", true).Single().Controls.OfType<DataGridView>().Single();
                    Assert.True(ProgramShell.WaitFor(() => list.Rows.Cast<DataGridViewRow>().Any(r => Equals(r.Cells["Subject"].Value, "Booked " + stamp)
                        && Equals(r.Cells["Resource"].Value, "Projector " + stamp)), 30));
                }
                finally
                {
                    form.Close();
                }
            });
        }

        [Fact]
        public void StatusMovedInPlaceIsStored()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string comment = "Moved " + DateTime.Now.ToString("HHmmssfff");
                // Today at 23:00 keeps both the status and the hour-earlier start it is moved to
                // inside the Today to Today+1 window that the stored row is read from.
                DateTime start = DateTime.Today.AddHours(23);
                int futureStatus = AddFutureStatus(board, start, start.AddMinutes(30), comment);
                EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar, null, null);
                ScheduleForm form = Application.OpenForms.OfType<ScheduleForm>().Single();
                try
                {
                    DataGridView list = form.Controls.Find("schedulerControl", true).Single().Controls.OfType<DataGridView>().Single();
                    Func<DataGridViewRow> row = () => list.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells["Subject"].Value).Contains(comment));
                    Assert.True(ProgramShell.WaitFor(() => row() != null, 30));
                    // The Start cell is made current and edited through its editing control, as
                    // typing would, and EndEdit commits the value as leaving the cell does.
                    list.CurrentCell = row().Cells["Start"];
                    list.BeginEdit(true);
                    // The new start is 22:00, one hour before the 23:00 start, written in the
                    // current culture's general short date and time form ("g").
                    list.EditingControl.Text = start.AddHours(-1).ToString("g");
                    list.EndEdit();
                    Func<DataRow> stored = () => board.GetFutureStatuses(board.CurrentUser.ContactSys, DateTime.Today, DateTime.Today.AddDays(1), null).Tables[0].Rows
                        .Cast<DataRow>().Single(r => Convert.ToInt32(r["FutureStatusSys"]) == futureStatus);
                    // Saving may finish after the edit returns, so the stored start is awaited
                    // rather than read once.
                    Assert.True(ProgramShell.WaitFor(() => Convert.ToDateTime(stored()["StartDate"]) == start.AddHours(-1), 20));
                    // Moving keeps the length. A 23:00 to 23:30 status moved to 22:00 must now
                    // return at 22:30, which is the old start minus 30 minutes.
                    Assert.Equal(start.AddMinutes(-30), Convert.ToDateTime(stored()["DateReturning"]));
                }
                finally
                {
                    form.Close();
                    // The user's other tests count their own future statuses.
                    board.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", board.CurrentUser.UserSys), new Item("FutureStatusSys", futureStatus) });
                }
            });
        }

        [Fact]
        public void EntrysTipGoesWhenThePointerLeavesTheEntry()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string comment = "Tip " + DateTime.Now.ToString("HHmmssfff");
                DateTime start = DateTime.Today.AddHours(23);
                int futureStatus = AddFutureStatus(board, start, start.AddMinutes(30), comment);
                EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar, null, null);
                ScheduleForm form = Application.OpenForms.OfType<ScheduleForm>().Single();
                try
                {
                    DevExpress.XtraScheduler.SchedulerControl scheduler = (DevExpress.XtraScheduler.SchedulerControl)form.Controls.Find("schedulerControl", true).Single();
                    DataGridView list = scheduler.Controls.OfType<DataGridView>().Single();
                    Func<DataGridViewRow> row = () => list.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells["Subject"].Value).Contains(comment));
                    Assert.True(ProgramShell.WaitFor(() => row() != null, 30));
                    int column = list.Columns["Subject"].Index;
                    // OnCellMouseMove and OnCellMouseLeave are protected instance members of
                    // DataGridView, so they are found with these flags and invoked on the list
                    // directly. The move event puts the pointer at (5, 5) inside the entry's
                    // Subject cell with no button down.
                    BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                    // The pointer rests on the entry: its tip shows; it moves off the entry: the tip goes.
                    typeof(DataGridView).GetMethod("OnCellMouseMove", own).Invoke(list, new object[] { new DataGridViewCellMouseEventArgs(column, row().Index, 5, 5, new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0)) });
                    // A non-null ActiveObject on the scheduler's tooltip controller is taken as
                    // the tip showing.
                    Assert.NotNull(scheduler.ToolTipController.ActiveObject);
                    // Leaving that same cell must clear the active object, and no other event is
                    // sent between the two calls.
                    typeof(DataGridView).GetMethod("OnCellMouseLeave", own).Invoke(list, new object[] { new DataGridViewCellEventArgs(column, row().Index) });
                    Assert.Null(scheduler.ToolTipController.ActiveObject);
                }
                finally
                {
                    form.Close();
                    // The user's other tests count their own future statuses.
                    board.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", board.CurrentUser.UserSys), new Item("FutureStatusSys", futureStatus) });
                }
            });
        }

        [Fact]
        public void EntrysTipIsGoneAfterItsDialogCloses()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string comment = "Tip dialog " + DateTime.Now.ToString("HHmmssfff");
                DateTime start = DateTime.Today.AddHours(23);
                int futureStatus = AddFutureStatus(board, start, start.AddMinutes(30), comment);
                EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar, null, null);
                ScheduleForm form = Application.OpenForms.OfType<ScheduleForm>().Single();
                // The timer is created before try so that finally can dispose it whatever fails.
                Timer cancel = new Timer { Interval = 500 };
                try
                {
                    DevExpress.XtraScheduler.SchedulerControl scheduler = (DevExpress.XtraScheduler.SchedulerControl)form.Controls.Find("schedulerControl", true).Single();
                    DataGridView list = scheduler.Controls.OfType<DataGridView>().Single();
                    Func<DataGridViewRow> row = () => list.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells["Subject"].Value).Contains(comment));
                    Assert.True(ProgramShell.WaitFor(() => row() != null, 30));
                    int column = list.Columns["Subject"].Index;
                    BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                    // The pointer rests on the entry, whose tip shows; a double-click opens its Future Status dialog, which is cancelled.
                    typeof(DataGridView).GetMethod("OnCellMouseMove", own).Invoke(list, new object[] { new DataGridViewCellMouseEventArgs(column, row().Index, 5, 5, new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0)) });
                    Assert.NotNull(scheduler.ToolTipController.ActiveObject);
                    // The double-click below is expected to open the status dialog modally. This
                    // tick runs inside that loop, stops the timer so it fires once, and presses
                    // Cancel, so the Invoke returns only after the dialog is gone.
                    cancel.Tick += (sender, e) =>
                    {
                        cancel.Stop();
                        ((Button)Application.OpenForms.OfType<StatusForm>().Single().Controls.Find("btnCancel", true).Single()).PerformClick();
                    };
                    cancel.Start();
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", own).Invoke(list, new object[] { new DataGridViewCellEventArgs(column, row().Index) });
                    // No StatusForm may remain open. The next line also holds the shared
                    // statusForm reference to being disposed, not merely hidden.
                    Assert.Empty(Application.OpenForms.OfType<StatusForm>());
                    // The cancelled dialog is not left hidden for the other status editors to find.
                    Assert.True(EIOBoardData.statusForm.IsDisposed);
                    // The tip must be gone once the dialog has closed, even though no leave event
                    // was sent.
                    Assert.Null(scheduler.ToolTipController.ActiveObject);
                }
                finally
                {
                    cancel.Dispose();
                    form.Close();
                    // The user's other tests count their own future statuses.
                    board.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", board.CurrentUser.UserSys), new Item("FutureStatusSys", futureStatus) });
                }
            });
        }

        [Fact]
        public void EntryReturningToThePreviousStatusKeepsItWhenEditedFromTheWeekView()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string comment = "Previous edit " + DateTime.Now.ToString("HHmmssfff");
                DateTime start = DateTime.Today.AddHours(23);
                // -1, as a sync saves Settings' "[Previous Status]".
                int futureStatus = AddFutureStatus(board, start, start.AddMinutes(30), comment, new Item("AutoReturnStatus", true), new Item("ReturnStatusSys", -1));
                EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar, null, null);
                ScheduleForm form = Application.OpenForms.OfType<ScheduleForm>().Single();
                // The timer and shown are declared outside try: finally disposes the timer, and
                // shown is written inside the tick and read after the double-click returns.
                Timer edit = new Timer { Interval = 500 };
                string shown = null;
                try
                {
                    DataGridView list = form.Controls.Find("schedulerControl", true).Single().Controls.OfType<DataGridView>().Single();
                    Func<DataGridViewRow> row = () => list.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells["Subject"].Value).Contains(comment));
                    Assert.True(ProgramShell.WaitFor(() => row() != null, 30));
                    edit.Tick += (sender, e) =>
                    {
                        edit.Stop();
                        // The tick reads the Return Status box before changing anything, so shown
                        // is what the dialog offered. It then edits only the comment and confirms
                        // with OK.
                        StatusForm dialog = Application.OpenForms.OfType<StatusForm>().Single();
                        shown = dialog.Controls.Find("cbReturnStatus", true).Single().Text;
                        dialog.Controls.Find("tbComment", true).Single().Text = comment + " changed";
                        ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                    };
                    edit.Start();
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new DataGridViewCellEventArgs(list.Columns["Subject"].Index, row().Index) });
                    // The dialog must show the -1 return as the previous-status entry, and saving
                    // a comment-only edit must store that same return status alongside the new
                    // comment.
                    Assert.Equal("[Previous Status]", shown);
                    DataRow stored = board.GetFutureStatuses(board.CurrentUser.ContactSys, DateTime.Today, DateTime.Today.AddDays(1), null).Tables[0].Rows
                        .Cast<DataRow>().Single(r => Convert.ToInt32(r["FutureStatusSys"]) == futureStatus);
                    Assert.Equal(comment + " changed", stored["Comment"]);
                    Assert.Equal("[Previous Status]", stored["ReturnStatus"]);
                }
                finally
                {
                    edit.Dispose();
                    form.Close();
                    // The user's other tests count their own future statuses.
                    board.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", board.CurrentUser.UserSys), new Item("FutureStatusSys", futureStatus) });
                }
            });
        }

        [Fact]
        public void EntrysSubjectIsItsWholeCommentWithADash()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string comment = "Press check with Henderson Co. - bring colour proofs " + DateTime.Now.ToString("HHmmssfff");
                DateTime start = DateTime.Today.AddHours(23);
                int futureStatus = AddFutureStatus(board, start, start.AddMinutes(30), comment);
                EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar, null, null);
                ScheduleForm form = Application.OpenForms.OfType<ScheduleForm>().Single();
                try
                {
                    DataGridView list = form.Controls.Find("schedulerControl", true).Single().Controls.OfType<DataGridView>().Single();
                    // The comment holds a spaced dash, and Equals needs an exact match. So the
                    // Subject must be the whole comment, not the part before the dash.
                    Assert.True(ProgramShell.WaitFor(() => list.Rows.Cast<DataGridViewRow>().Any(r => Equals(r.Cells["Subject"].Value, comment)), 30));
                }
                finally
                {
                    form.Close();
                    // The user's other tests count their own future statuses.
                    board.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", board.CurrentUser.UserSys), new Item("FutureStatusSys", futureStatus) });
                }
            });
        }

        [Fact]
        public void ListViewShowsAProcessedStatusWithItsNameAndEachEntrysAutoReturn()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                string stamp = DateTime.Now.ToString("HHmmssfff");
                // Tomorrow at 9:00 keeps the two auto-return statuses in the future. The first
                // available status is the one the Then entry returns to, while AddFutureStatus
                // sets each entry's own status to the second one.
                DateTime start = DateTime.Today.AddDays(1).AddHours(9);
                DataRow returnStatus = board.AdminGetAvailableStatuses(board.CurrentUser.OrganizationSys).Tables[0].Rows[0];
                // A due status with no return status, then the first status, then the previous status
                // (-1, as a sync saves it).
                int[] futureStatuses =
                {
                    AddFutureStatus(board, DateTime.Now.AddMinutes(-10), DateTime.Now.AddHours(1), "Dentist " + stamp),
                    AddFutureStatus(board, start, start.AddHours(1), "Then " + stamp, new Item("AutoReturnStatus", true), new Item("ReturnStatusSys", returnStatus["StatusSys"])),
                    AddFutureStatus(board, start, start.AddHours(1), "Previous " + stamp, new Item("AutoReturnStatus", true), new Item("ReturnStatusSys", -1))
                };
                // Due statuses are processed when the board reads the statuses.
                board.GetUserStatuses(new ArrayList<Item>());
                EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar, null, null);
                ScheduleForm form = Application.OpenForms.OfType<ScheduleForm>().Single();
                try
                {
                    ((DevExpress.XtraBars.BarButtonItem)typeof(ScheduleForm).GetField("barButtonItemList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
                    // The List button is clicked through its private barButtonItemList field,
                    // after which the grid named gridListView holds the statuses.
                    DataGridView list = (DataGridView)form.Controls.Find("gridListView", true).Single();
                    // Rows are matched on the whole comment plus its stamp, so a row whose comment
                    // cell was cut short would not be found.
                    Func<string, DataGridViewRow> row = comment => list.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Equals(r.Cells["gridColumnCalComment"].Value, comment + " " + stamp));
                    Assert.True(ProgramShell.WaitFor(() => row("Dentist") != null && row("Previous") != null, 30));
                    // The Dentist status started ten minutes ago and was read by GetUserStatuses,
                    // so it must show as processed with the expected name. Having no return
                    // status, its Auto Return cell is empty. Then must show the first status's
                    // name, and Previous must show the previous-status label stored as -1.
                    Assert.Equal(true, row("Dentist").Cells["gridColumnCalProcessed"].FormattedValue);
                    Assert.Equal("Sam Shell", row("Dentist").Cells["gridColumnCalName"].FormattedValue);
                    Assert.Equal("", row("Dentist").Cells["gridColumnCalAutoReturn"].FormattedValue);
                    Assert.Equal(returnStatus["Status"], row("Then").Cells["gridColumnCalAutoReturn"].FormattedValue);
                    Assert.Equal("[Previous Status]", row("Previous").Cells["gridColumnCalAutoReturn"].FormattedValue);
                }
                finally
                {
                    form.Close();
                    // The user's other tests count their own future statuses.
                    foreach (int futureStatus in futureStatuses)
                        board.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", board.CurrentUser.UserSys), new Item("FutureStatusSys", futureStatus) });
                }
            });
        }

        [Fact]
        public void ListViewsPrintCarriesAStatussWholeComment()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                // The comment is far longer than one line of the Comment column, so the printed
                // cell has to wrap it to show it all.
                string comment = "Quarterly budget review with the finance team in the large meeting room on the third floor; bring the printed forecasts " + DateTime.Now.ToString("HHmmssfff");
                int futureStatus = AddFutureStatus(board, DateTime.Today.AddDays(1).AddHours(9), DateTime.Today.AddDays(1).AddHours(12), comment);
                EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar, null, null);
                ScheduleForm form = Application.OpenForms.OfType<ScheduleForm>().Single();
                try
                {
                    BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                    ((DevExpress.XtraBars.BarButtonItem)typeof(ScheduleForm).GetField("barButtonItemList", own).GetValue(form)).PerformClick();
                    DataGridView list = (DataGridView)form.Controls.Find("gridListView", true).Single();
                    Assert.True(ProgramShell.WaitFor(() => list.Rows.Cast<DataGridViewRow>().Any(r => Equals(r.Cells["gridColumnCalComment"].Value, comment)), 30));
                    // Only this status is printed.
                    list.CurrentCell = null;
                    // The current cell is cleared first because DataGridView refuses to hide the
                    // row that holds the current cell. Every other row is then hidden.
                    list.Rows.Cast<DataGridViewRow>().ToList().ForEach(r => r.Visible = Equals(r.Cells["gridColumnCalComment"].Value, comment));
                    // The preview's first page is read, then closed: a page of 100 dots an inch whose table
                    // spans 1000 dots from (50, 50), the Comment column last.
                    int lines = 0;
                    // The preview is recognised by its title, and Print is clicked through the
                    // private barButtonItemPrint field.
                    ReadPreview(f => f.Text.StartsWith("Workplace Calendar List View"), ((DevExpress.XtraBars.BarButtonItem)typeof(ScheduleForm).GetField("barButtonItemPrint", own).GetValue(form)).PerformClick, pages =>
                    {
                        // The Comment column is last, so its left edge is 1050 less its share of
                        // the 1000-dot table. For example, a column 200 wide among 800 of visible
                        // width gives 1050 - 1000 * 200 / 800 = 800.
                        int left = 1050 - list.Columns["gridColumnCalComment"].Width * 1000 / list.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width);
                        // Each row of dots from 50 to 799 counts as inked when any pixel from left
                        // + 3 to 1044 has a brightness under 0.4.
                        bool[] inked = Enumerable.Range(50, 750).Select(y => Enumerable.Range(left + 3, 1045 - left - 3).Any(x => pages[0].GetPixel(x, y).GetBrightness() < 0.4f)).ToArray();
                        // A text line is a run of inked rows, so lines counts the rows where a run
                        // begins. For example, rows F,T,T,F,T,T give 2.
                        lines = inked.Where((line, i) => line && (i == 0 || !inked[i - 1])).Count();
                    });
                    // The header, then the comment wrapped within its column on several lines (it was cut to one).
                    Assert.True(lines > 4, lines + " lines");
                }
                finally
                {
                    form.Close();
                    // The user's other tests count their own future statuses.
                    board.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", board.CurrentUser.UserSys), new Item("FutureStatusSys", futureStatus) });
                }
            });
        }

        /// <summary>
        /// Sets the user's future status (the organisation's second status) from start to returning,
        /// with the comment (and the return status given); gives its key.
        /// </summary>
        private static int AddFutureStatus(DABoard board, DateTime start, DateTime returning, string comment, params Item[] returnStatus)
        {
            // The organisation's second available status (Rows[1]) is used, so at least two
            // statuses must exist.
            int status = Convert.ToInt32(board.AdminGetAvailableStatuses(board.CurrentUser.OrganizationSys).Tables[0].Rows[1]["StatusSys"]);
            ArrayList<Item> items = new ArrayList<Item>
            {
                new Item("ContactSys", board.CurrentUser.ContactSys), new Item("UserSys", board.CurrentUser.UserSys), new Item("StatusSys", status),
                new Item("StartDate", start), new Item("ReturningDate", returning), new Item("Comment", comment)
            };
            // Extra items, such as AutoReturnStatus and ReturnStatusSys, are appended after the
            // fixed ones. When none are given, only the fixed items are sent.
            items.AddRange(returnStatus);
            // The new key is read from the first row of the first table that SetFutureStatus
            // returns.
            return Convert.ToInt32(board.SetFutureStatus(items).Tables[0].Rows[0]["FutureStatusSys"]);
        }

        /// <summary>
        /// Opens the print preview that isPreview finds with open, hands its pages (100 dots an inch)
        /// to read, then closes it.
        /// </summary>
        private static void ReadPreview(Func<Form, bool> isPreview, Action open, Action<Bitmap[]> read)
        {
            // The timer is started before open is called, since open may not return while the
            // preview is shown modally. The tick, every 200 ms, runs in that loop and keeps
            // retrying until the preview appears.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    Form preview = Application.OpenForms.Cast<Form>().FirstOrDefault(isPreview);
                    // Until a form matching isPreview is open, the tick does nothing and waits for
                    // the next one.
                    if (preview == null)
                        return;
                    timer.Stop();
                    // The pages are the PictureBox images inside the preview's single
                    // FlowLayoutPanel, handed to read as Bitmaps in control order.
                    read(preview.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<PictureBox>().Select(p => (Bitmap)p.Image).ToArray());
                    // Closing the preview lets open return, and the using block then disposes the
                    // timer.
                    preview.Close();
                };
                timer.Start();
                open();
            }
        }

        [Fact]
        public void PrintFromTheWeekViewProposesTheWeeksSevenDays()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar, null, null);
                ScheduleForm form = Application.OpenForms.OfType<ScheduleForm>().Single();
                try
                {
                    BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                    ((DevExpress.XtraBars.BarButtonItem)typeof(ScheduleForm).GetField("barButtonItemWeek", own).GetValue(form)).PerformClick();
                    // The date navigator's selection start, read after switching to Week, is taken
                    // as the shown week's first day.
                    DateTime weekStart = ((DevExpress.XtraScheduler.DateNavigator)typeof(ScheduleForm).GetField("dateNavigator", own).GetValue(form)).SelectionStart.Date;
                    ((DevExpress.XtraBars.BarButtonItem)typeof(ScheduleForm).GetField("barButtonItemPrint", own).GetValue(form)).PerformClick();
                    // PerformClick has returned and the report form is found open, so it is shown
                    // without being modal. The using block disposes it once the check ends.
                    using (ScheduleReportForm print = Application.OpenForms.OfType<ScheduleReportForm>().Single())
                    {
                        // From and To must cover the shown week. For example, a week starting on
                        // the 3rd proposes the 3rd to the 9th.
                        Assert.Equal(new[] { weekStart, weekStart.AddDays(6) }, new[] { "dtpFrom", "dtpTo" }.Select(name => ((DateTimePicker)print.Controls.Find(name, true).Single()).Value.Date));
                    }
                }
                finally
                {
                    form.Close();
                }
            });
        }

        [Fact]
        public void WeeksPrintCarriesAnEntrysWholeText()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                // A text of several lines in its day's cell, without letters that reach below the line.
                string comment = "Proof check for the Henderson brochure at the deli on Main Street with Marta " + DateTime.Now.ToString("HHmmssfff");
                // The entry runs from 23:00 to 23:30 today, so it falls in today's cell of the
                // shown week.
                int futureStatus = AddFutureStatus(board, DateTime.Today.AddHours(23), DateTime.Today.AddHours(23.5), comment);
                EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar, null, null);
                ScheduleForm form = Application.OpenForms.OfType<ScheduleForm>().Single();
                try
                {
                    DataGridView list = form.Controls.Find("schedulerControl", true).Single().Controls.OfType<DataGridView>().Single();
                    Assert.True(ProgramShell.WaitFor(() => list.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells["Subject"].Value).Contains(comment)), 30));
                    BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                    ((DevExpress.XtraBars.BarButtonItem)typeof(ScheduleForm).GetField("barButtonItemWeek", own).GetValue(form)).PerformClick();
                    // The day value is today's offset from the week's first day and picks the
                    // column. For example, a week starting on Monday makes a Wednesday 2.
                    int day = (DateTime.Today - ((DevExpress.XtraScheduler.DateNavigator)typeof(ScheduleForm).GetField("dateNavigator", own).GetValue(form)).SelectionStart.Date).Days;
                    ((DevExpress.XtraBars.BarButtonItem)typeof(ScheduleForm).GetField("barButtonItemPrint", own).GetValue(form)).PerformClick();
                    using (ScheduleReportForm print = Application.OpenForms.OfType<ScheduleReportForm>().Single())
                    {
                        // The preview's first page is read, then closed: the report's week rows begin at
                        // (53, 216) of a page of 100 dots an inch, 645 wide, 329 high, seven days across.
                        int lines = 0;
                        ReadPreview(f => f.Text == "Report", ((Button)print.Controls.Find("btnPreview", true).Single()).PerformClick, pages =>
                        {
                            // Each day is 645 / 7 dots wide. For day 3 the cell starts at 53 +
                            // 1935 / 7 = 53 + 276 = 329, and the scan covers 84 dots starting 4
                            // inside it.
                            int left = 53 + day * 645 / 7;
                            // Rows 219 to 541 are scanned, starting 3 below the week row's top at
                            // 216. Inked rows are pixels under 0.4 brightness, and runs of them
                            // are counted as lines.
                            bool[] inked = Enumerable.Range(219, 323).Select(y => Enumerable.Range(left + 4, 84).Any(x => pages[0].GetPixel(x, y).GetBrightness() < 0.4f)).ToArray();
                            lines = inked.Where((line, i) => line && (i == 0 || !inked[i - 1])).Count();
                        });
                        // The day's date, then the entry's time and comment on more than two lines.
                        Assert.True(lines > 3, lines + " lines");
                    }
                }
                finally
                {
                    form.Close();
                    // The user's other tests count their own future statuses.
                    board.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", board.CurrentUser.UserSys), new Item("FutureStatusSys", futureStatus) });
                }
            });
        }

        [Fact]
        public void PrintsTitleReadsWholeInItsBoxAndOnTheDayPrintClearOfTheCalendar()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar, null, null);
                ScheduleForm form = Application.OpenForms.OfType<ScheduleForm>().Single();
                try
                {
                    BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                    ((DevExpress.XtraBars.BarButtonItem)typeof(ScheduleForm).GetField("barButtonItemDay", own).GetValue(form)).PerformClick();
                    ((DevExpress.XtraBars.BarButtonItem)typeof(ScheduleForm).GetField("barButtonItemPrint", own).GetValue(form)).PerformClick();
                    using (ScheduleReportForm print = Application.OpenForms.OfType<ScheduleReportForm>().Single())
                    {
                        TextBox title = (TextBox)print.Controls.Find("tbTitle", true).Single();
                        // The title must measure narrower than the text box's client width, so
                        // none of it is hidden in the box.
                        Assert.True(TextRenderer.MeasureText(title.Text, title.Font).Width < title.ClientSize.Width, title.ClientSize.Width + " pixels for " + title.Text);
                        // The preview's first page is read, then closed: the title is printed from (50, 50),
                        // the small month calendar from (333, 50); the 20 pixels before it are blank.
                        bool inked = true;
                        // The check looks at 20 dots just left of the month calendar's 333 and 25
                        // rows down from 50. Any dark pixel there sets inked, and inked starts
                        // true so a preview that never delivers pages cannot pass.
                        ReadPreview(f => f.Text == "Report", ((Button)print.Controls.Find("btnPreview", true).Single()).PerformClick,
                            pages => inked = Enumerable.Range(50, 25).Any(y => Enumerable.Range(313, 20).Any(x => pages[0].GetPixel(x, y).GetBrightness() < 0.4f)));
                        Assert.False(inked);
                    }
                }
                finally
                {
                    form.Close();
                }
            });
        }

        [Fact]
        public void WeeksPrintCarriesTheEntriesOfEveryDayItShows()
        {
            ProgramShell.Run(() =>
            {
                ProgramShell.LogIn();
                DABoard board = EIOBoardData.DABoard;
                EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar, null, null);
                ScheduleForm form = Application.OpenForms.OfType<ScheduleForm>().Single();
                // The array starts empty so the finally loop has nothing to remove if the test
                // fails before any status exists.
                int[] futureStatuses = new int[0];
                try
                {
                    BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                    ((DevExpress.XtraBars.BarButtonItem)typeof(ScheduleForm).GetField("barButtonItemWeek", own).GetValue(form)).PerformClick();
                    DateTime weekStart = ((DevExpress.XtraScheduler.DateNavigator)typeof(ScheduleForm).GetField("dateNavigator", own).GetValue(form)).SelectionStart.Date;
                    // The template prints two weeks a page: an entry on the third day of the week after
                    // the shown one (the page's second row), and one a week later (To's, the next page).
                    string stamp = DateTime.Now.ToString("HHmmssfff");
                    // Days 9 and 16 from the week's start are both the third day of their weeks: 9
                    // = 7 + 2 and 16 = 14 + 2.
                    futureStatuses = new[] { 9, 16 }.Select(day => AddFutureStatus(board, weekStart.AddDays(day).AddHours(10), weekStart.AddDays(day).AddHours(11), "Print " + stamp)).ToArray();
                    ((DevExpress.XtraBars.BarButtonItem)typeof(ScheduleForm).GetField("barButtonItemPrint", own).GetValue(form)).PerformClick();
                    using (ScheduleReportForm print = Application.OpenForms.OfType<ScheduleReportForm>().Single())
                    {
                        ((DateTimePicker)print.Controls.Find("dtpTo", true).Single()).Value = weekStart.AddDays(16);
                        // The inked lines of those days' cells: the week rows begin at (53, 216)
                        // of a page of 100 dots an inch, 645 wide, 329 high, seven days across.
                        int[] lines = null;
                        // To is moved to the later entry's day before Preview, so the report spans
                        // three weeks and reaches a second page.
                        ReadPreview(f => f.Text == "Report", ((Button)print.Controls.Find("btnPreview", true).Single()).PerformClick, pages =>
                            lines = new[] { pages[0], pages[1] }.Select((page, i) =>
                            {
                                // Both entries sit in column 2, which starts at 53 + 1290 / 7 =
                                // 237. On the first page the entry is in the second week row, 329
                                // lower at 545. On the second page it is in the first row at 216.
                                int left = 53 + 2 * 645 / 7, top = 216 + (i == 0 ? 329 : 0);
                                bool[] inked = Enumerable.Range(top + 3, 323).Select(y => Enumerable.Range(left + 4, 84).Any(x => page.GetPixel(x, y).GetBrightness() < 0.4f)).ToArray();
                                // Lines are counted per page as the rows where a run of inked rows
                                // begins, as in the single-day checks above.
                                return inked.Where((line, y) => line && (y == 0 || !inked[y - 1])).Count();
                            }).ToArray());
                        // Each day's date, then its entry.
                        Assert.True(lines.All(n => n > 1), string.Join(", ", lines) + " lines");
                    }
                }
                finally
                {
                    form.Close();
                    // The user's other tests count their own future statuses.
                    foreach (int futureStatus in futureStatuses)
                        board.RemoveFutureStatus(new ArrayList<Item> { new Item("UserSys", board.CurrentUser.UserSys), new Item("FutureStatusSys", futureStatus) });
                }
            });
        }
    }
}
