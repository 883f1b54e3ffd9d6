/*
 * Edits one event that books resources, modally, and writes it back as a list of named parameters.
 * A caller fills the public fields, optionally between BeginUpdate and EndUpdate, and ShowFields
 * copies them into the controls, either when the count returns to zero or at Load. OK reads only
 * the controls: it builds the start and end times, checks for clashes through
 * CheckResourceAvailability (which reads other events and their resources through ResourcesOf),
 * and then calls Save. For a series, Save copies the rule from RecurringItem and writes the
 * occurrence time and length back into that same object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using HelperLibrary;

namespace CydeDor.EventWizard
{
    /// <summary>
    /// Books resources for an event: its name, description and time, the resources, and on the
    /// Advanced page the future status it sets (for the organiser only or with the resources),
    /// the status message, auto accept and the attendees. OK checks the resources' availability
    /// and saves the event through DABoard.InsertUpdateEvents (Action 1 new, 2 edit).
    /// The caller sets the fields between BeginUpdate and EndUpdate; EndUpdate shows them.
    /// </summary>
    public class ResourceWizardForm : Form
    {
        #region Fields the callers set

        /// <summary>
        /// Null means a new event. When set, it identifies the event being edited, which the clash
        /// check then ignores.
        /// </summary>
        public int? EventSys;
        public string stringEventName;
        public string stringEventDescription;
        public EnumFutureStatus enumFutureStatus = EnumFutureStatus.Me;
        public bool AllDay;
        /// <summary>
        /// Only the date part of the two date fields and only the time of day of the two time
        /// fields reach the event, because OK combines dtpStartDate's date with dtpStartTime's
        /// TimeOfDay.
        /// </summary>
        public DateTime DateTimeStartDate = DateTime.Today;
        public DateTime DateTimeStartTime = DateTime.Now;
        public DateTime DateTimeEndDate = DateTime.Today;
        public DateTime DateTimeEndTime = DateTime.Now.AddHours(1);
        /// <summary>
        /// Decides whether the status, return status and message controls start enabled.
        /// </summary>
        public bool boolAddFutureStatus;
        public bool boolAutoAccept;
        public bool boolExcludeMe;
        public bool boolSkipToAdvanced;
        public string NoteMessage;
        /// <summary>
        /// Kept as text and parsed by ToSys; any text that is not a positive number selects
        /// "(none)".
        /// </summary>
        public string futureStatusSys;
        public string returnStatusSys;
        public string AccountSys;
        public string LocationSys;
        /// <summary>
        /// Decides which resources start checked; after a successful OK it holds exactly the saved
        /// set.
        /// </summary>
        public List<int> selectedResources = new List<int>();
        /// <summary>
        /// The keys are sent as ContactSysString, and the values are only displayed by full name.
        /// </summary>
        public MapArrayList<int, UserInfo> selectedUsers = new MapArrayList<int, UserInfo>();
        /// <summary>
        /// The series path in Save runs only when this is true and RecurringItem is not null;
        /// otherwise a single event is saved.
        /// </summary>
        public bool Recurrence;
        public FutureStatusItem RecurringItem;

        #endregion

        /// <summary>
        /// The controls are created here, placed on the two tab pages by the constructor, and
        /// filled only by ShowFields.
        /// </summary>
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly TabPage tpEvent = new TabPage("Event");
        private readonly TabPage tpAdvanced = new TabPage("Advanced");
        private readonly TextBox tbName = new TextBox { Name = "tbName" };
        private readonly TextBox tbDescription = new TextBox { Name = "tbDescription", Multiline = true, Height = 60, ScrollBars = ScrollBars.Vertical };
        private readonly DateTimePicker dtpStartDate = new DateTimePicker { Name = "dtpStartDate", Format = DateTimePickerFormat.Short };
        private readonly DateTimePicker dtpStartTime = new DateTimePicker { Name = "dtpStartTime", Format = DateTimePickerFormat.Time, ShowUpDown = true };
        private readonly DateTimePicker dtpEndDate = new DateTimePicker { Name = "dtpEndDate", Format = DateTimePickerFormat.Short };
        private readonly DateTimePicker dtpEndTime = new DateTimePicker { Name = "dtpEndTime", Format = DateTimePickerFormat.Time, ShowUpDown = true };
        private readonly CheckBox cbAllDay = new CheckBox { Name = "cbAllDay", Text = "All day", AutoSize = true };
        private readonly CheckedListBox clbResources = new CheckedListBox { Name = "clbResources", CheckOnClick = true, Height = 120, IntegralHeight = false };
        private readonly RadioButton rbMe = new RadioButton { Name = "rbMe", Text = "Me only", AutoSize = true };
        private readonly RadioButton rbMeResources = new RadioButton { Name = "rbMeResources", Text = "Me and the resources", AutoSize = true };
        private readonly CheckBox cbAddFutureStatus = new CheckBox { Name = "cbAddFutureStatus", Text = "Set a future status", AutoSize = true };
        private readonly ComboBox cbStatus = new ComboBox { Name = "cbStatus", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cbReturnStatus = new ComboBox { Name = "cbReturnStatus", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox tbNote = new TextBox { Name = "tbNote" };
        private readonly CheckBox cbAutoAccept = new CheckBox { Name = "cbAutoAccept", Text = "Auto accept", AutoSize = true };
        private readonly CheckBox cbExcludeMe = new CheckBox { Name = "cbExcludeMe", Text = "Exclude me", AutoSize = true };
        private readonly ListBox lbUsers = new ListBox { Name = "lbUsers", Height = 70, IntegralHeight = false };
        private readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", Width = 80 };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Width = 80, DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Nesting depth of BeginUpdate calls; the fields are shown only when it returns to zero.
        /// </summary>
        private int updateCount;
        /// <summary>
        /// Set by ShowFields so that Load does not fill the controls a second time after EndUpdate
        /// has already done it.
        /// </summary>
        private bool fieldsShown;

        /// <summary>The wizard that is open (ScheduleForm and the tool strip share it).</summary>
        public static ResourceWizardForm StaticForm { get; set; }

        public ResourceWizardForm()
        {
            this.Text = "Resource Scheduling";
            this.Size = new Size(520, 520);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;

            // Each AddRow call adds one row below the previous one, so the order of these calls is
            // the order of the rows on screen.
            TableLayoutPanel ev = NewPage(this.tpEvent);
            AddRow(ev, "Name:", this.tbName);
            AddRow(ev, "Description:", this.tbDescription);
            AddRow(ev, "Start:", Pair(this.dtpStartDate, this.dtpStartTime));
            AddRow(ev, "End:", Pair(this.dtpEndDate, this.dtpEndTime));
            AddRow(ev, string.Empty, this.cbAllDay);
            AddRow(ev, "Resources:", this.clbResources);

            TableLayoutPanel adv = NewPage(this.tpAdvanced);
            AddRow(adv, "Status for:", Pair(this.rbMe, this.rbMeResources));
            AddRow(adv, string.Empty, this.cbAddFutureStatus);
            AddRow(adv, "Status:", this.cbStatus);
            AddRow(adv, "Return status:", this.cbReturnStatus);
            AddRow(adv, "Message:", this.tbNote);
            AddRow(adv, string.Empty, Pair(this.cbAutoAccept, this.cbExcludeMe));
            AddRow(adv, "Attendees:", this.lbUsers);

            this.tabs.TabPages.Add(this.tpEvent);
            this.tabs.TabPages.Add(this.tpAdvanced);
            // Right-to-left flow puts the first control added (Cancel) at the far right, with OK
            // to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(this.btnCancel);
            buttons.Controls.Add(this.btnOK);
            // Docking works from the last control added, so the bottom button strip takes its
            // space first and the tabs fill what is left; adding them in the other order would let
            // the tabs cover the buttons.
            this.Controls.Add(this.tabs);
            this.Controls.Add(buttons);

            // Only shows that the times no longer count: OK ignores the time pickers when All day
            // is checked.
            this.cbAllDay.CheckedChanged += (s, e) => this.dtpStartTime.Enabled = this.dtpEndTime.Enabled = !this.cbAllDay.Checked;
            this.cbAddFutureStatus.CheckedChanged += (s, e) => this.cbStatus.Enabled = this.cbReturnStatus.Enabled = this.tbNote.Enabled = this.cbAddFutureStatus.Checked;
            this.btnOK.Click += this.btnOK_Click;
            // Shows the fields at first display unless a BeginUpdate is still open, in which case
            // EndUpdate shows them later.
            this.Load += (s, e) =>
            {
                if (this.updateCount == 0 && !this.fieldsShown)
                    this.ShowFields();
            };
        }

        /// <summary>
        /// Opens the wizard for a new event (or brings the open one to the front); the resource
        /// calendar refreshes from the saved event.
        /// </summary>
        public static void ShowForm()
        {
            // Only one wizard at a time: a wizard that is still open is restored and brought
            // forward instead of opening a second one.
            if (StaticForm != null && !StaticForm.IsDisposed)
            {
                if (StaticForm.WindowState == FormWindowState.Minimized)
                    StaticForm.WindowState = FormWindowState.Normal;
                StaticForm.Activate();
                return;
            }
            // Assigned before ShowDialog, so other code can reach the open wizard; afterwards it
            // refers to a disposed form, which the IsDisposed test treats as closed.
            StaticForm = new ResourceWizardForm();
            try
            {
                StaticForm.ShowDialog();
            }
            finally
            {
                StaticForm.Dispose();
            }
        }

        /// <summary>Holds back showing the fields until EndUpdate.</summary>
        public void BeginUpdate()
        {
            this.updateCount++;
        }

        /// <summary>Shows the fields the caller set.</summary>
        public void EndUpdate()
        {
            // Calls nest: Begin, Begin, End leaves the count at 1 and shows nothing, and the
            // second End shows the fields. An End with no matching Begin does nothing.
            if (this.updateCount > 0 && --this.updateCount == 0)
                this.ShowFields();
        }

        /// <summary>
        /// The names of the resources (of resourcesSys) that other events hold during start..end;
        /// eventSys, the event being edited, doesn't count. For a series (recurrence) the
        /// occurrence start..end is checked. Empty when all are free.
        /// </summary>
        public static List<string> CheckResourceAvailability(int? eventSys, DateTime start, DateTime end, int[] resourcesSys, bool recurrence, FutureStatusItem recurringItem)
        {
            List<string> conflicts = new List<string>();
            if (resourcesSys == null || resourcesSys.Length == 0)
                return conflicts;

            // Loads the organisation's events for whole days, from midnight of the start date to
            // midnight after the end date. For an event from 9:00 to 10:00 on one day, that is
            // that day's midnight to the next midnight.
            DataSet ds = EIOBoardData.DABoard.GetEvents(EIOBoardData.DABoard.CurrentUser.OrganizationSys, start.Date, end.Date.AddDays(1));
            if (ds == null || ds.Tables.Count == 0)
                return conflicts;

            HashSet<int> busy = new HashSet<int>();
            foreach (DataRow other in ds.Tables[0].Rows)
            {
                // The event being edited would otherwise clash with itself; rows without an
                // EventSys are never skipped.
                if (eventSys.HasValue && other["EventSys"] != DBNull.Value && Convert.ToInt32(other["EventSys"]) == eventSys.Value)
                    continue;
                // Intervals are half-open, so events that only touch do not clash: another event
                // from 8:00 to 9:00 ends at 9:00, which is not after the new start of 9:00, so it
                // is skipped.
                if (Convert.ToDateTime(other["StartDateTime"]) >= end || Convert.ToDateTime(other["EndDateTime"]) <= start)
                    continue;
                foreach (int sys in ResourcesOf(other))
                    busy.Add(sys);
            }

            // Distinct makes a resource that was checked twice appear once in the list of clashes.
            foreach (int sys in resourcesSys.Distinct())
            {
                if (busy.Contains(sys))
                {
                    BDResource resource = DAResource.CurrentObject.ItemBySys(sys);
                    // Falls back to the number when the resource is not in the loaded list.
                    conflicts.Add(resource != null ? resource.ResourceName : sys.ToString());
                }
            }
            return conflicts;
        }

        #region Layout

        /// <summary>
        /// Two columns, an auto-sized label and a control that takes the rest of the width;
        /// AutoScroll keeps tall pages usable in a small window.
        /// </summary>
        private static TableLayoutPanel NewPage(TabPage page)
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(6), AutoScroll = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            page.Controls.Add(table);
            return table;
        }

        /// <summary>
        /// The label and the control fill the two cells of a new auto-sized row. An empty label
        /// still takes the first cell, which keeps every control in the second column.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string label, Control control)
        {
            control.Dock = DockStyle.Fill;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top });
            table.Controls.Add(control);
        }

        /// <summary>
        /// Puts two controls side by side on one row without wrapping.
        /// </summary>
        private static Control Pair(Control first, Control second)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            panel.Controls.Add(first);
            panel.Controls.Add(second);
            return panel;
        }

        #endregion

        /// <summary>
        /// Fills the lists from the data layer and shows the fields.
        /// </summary>
        private void ShowFields()
        {
            // Set first so that a later Load does not repeat this work.
            this.fieldsShown = true;
            this.tbName.Text = this.stringEventName ?? string.Empty;
            this.tbDescription.Text = this.stringEventDescription ?? string.Empty;
            this.dtpStartDate.Value = this.DateTimeStartDate.Date;
            this.dtpStartTime.Value = this.DateTimeStartTime;
            this.dtpEndDate.Value = this.DateTimeEndDate.Date;
            this.dtpEndTime.Value = this.DateTimeEndTime;
            this.cbAllDay.Checked = this.AllDay;

            // Reloads the resources each time, so the list reflects the data layer when the wizard
            // opens rather than an earlier load.
            DAResource.CurrentObject.Reload(EIOBoardData.DABoard);
            this.clbResources.Items.Clear();
            // Only resources whose CurrentValue is true, sorted by name. The items are BDResource
            // objects, and OK casts the checked items back to BDResource, so they must stay of
            // that type.
            foreach (BDResource resource in DAResource.CurrentObject.List.Where(r => r.CurrentValue).OrderBy(r => r.ResourceName))
                this.clbResources.Items.Add(resource, this.selectedResources != null && this.selectedResources.Contains(resource.ResourceSys));

            // When enumFutureStatus is neither value, both buttons stay unchecked and Save treats
            // it as not "Me only".
            this.rbMe.Checked = this.enumFutureStatus == EnumFutureStatus.Me;
            this.rbMeResources.Checked = this.enumFutureStatus == EnumFutureStatus.ME_RESOURCES;
            FillStatuses(this.cbStatus, ToSys(this.futureStatusSys));
            FillStatuses(this.cbReturnStatus, ToSys(this.returnStatusSys));
            this.cbAddFutureStatus.Checked = this.boolAddFutureStatus;
            // Set directly because CheckedChanged does not fire when Checked keeps its value, for
            // example when it is false and stays false.
            this.cbStatus.Enabled = this.cbReturnStatus.Enabled = this.tbNote.Enabled = this.boolAddFutureStatus;
            this.tbNote.Text = this.NoteMessage ?? string.Empty;
            this.cbAutoAccept.Checked = this.boolAutoAccept;
            this.cbExcludeMe.Checked = this.boolExcludeMe;
            this.lbUsers.Items.Clear();
            if (this.selectedUsers != null)
                foreach (MapItem<int, UserInfo> user in this.selectedUsers)
                    this.lbUsers.Items.Add(user.Value.GetFullName());

            if (this.boolSkipToAdvanced)
                this.tabs.SelectedTab = this.tpAdvanced;
        }

        /// <summary>
        /// Puts "(none)" with a null tag first and selects it; that choice stays when selectedSys
        /// is null or matches no status. The statuses follow in DAStatus order.
        /// </summary>
        private static void FillStatuses(ComboBox box, int? selectedSys)
        {
            box.Items.Clear();
            box.Items.Add(new Item("(none)", null));
            box.SelectedIndex = 0;
            foreach (BDStatus status in DAStatus.CurrentObject.List)
            {
                int index = box.Items.Add(new Item(status.Status, status.StatusSys));
                if (status.StatusSys == selectedSys)
                    box.SelectedIndex = index;
            }
        }

        /// <summary>
        /// "12" gives 12, while "0", "-3", "abc", an empty string or null give null.
        /// </summary>
        private static int? ToSys(string text)
        {
            int sys;
            return int.TryParse(text, out sys) && sys > 0 ? sys : (int?)null;
        }

        /// <summary>
        /// Null for "(none)" or when nothing is selected, which Save reads as "no status".
        /// </summary>
        private static object SelectedSys(ComboBox box)
        {
            Item item = box.SelectedItem as Item;
            return item != null ? item.Tag : null;
        }

        /// <summary>
        /// The ResourceSys an event row (eb_GetEvents) books: its ";"-separated ResourceSysString
        /// (or ResourceNameString); entries that are not numbers are left out.
        /// </summary>
        internal static int[] ResourcesOf(DataRow row)
        {
            // Falls back to ResourceNameString when there is no ResourceSysString column; with
            // neither column the result is empty.
            string column = row.Table.Columns.Contains("ResourceSysString") ? "ResourceSysString" : "ResourceNameString";
            string list = row.Table.Columns.Contains(column) ? Convert.ToString(row[column]) : null;
            List<int> result = new List<int>();
            // Splits on both ";" and ","; for example "3;7, x ;12" gives 3, 7 and 12, and the
            // non-number is dropped.
            foreach (string part in (list ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int sys;
                if (int.TryParse(part.Trim(), out sys))
                    result.Add(sys);
            }
            return result.ToArray();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A name made only of spaces counts as empty and sends the user back to the Name
                // box on the Event tab.
                string name = this.tbName.Text.Trim();
                if (name.Length == 0)
                {
                    AdvMessageBoxExt.Show("The Name of the event is required.");
                    this.tabs.SelectedTab = this.tpEvent;
                    this.tbName.Focus();
                    return;
                }

                // All day runs from midnight of the start date to midnight after the end date, so
                // a one-day event lasts 24 hours. Otherwise the time of day is added to the date,
                // so a date with 9:30 gives 9:30 on that date.
                DateTime start = this.cbAllDay.Checked ? this.dtpStartDate.Value.Date : this.dtpStartDate.Value.Date + this.dtpStartTime.Value.TimeOfDay;
                DateTime end = this.cbAllDay.Checked ? this.dtpEndDate.Value.Date.AddDays(1) : this.dtpEndDate.Value.Date + this.dtpEndTime.Value.TimeOfDay;
                // Rejects events with no length, such as 10:00 to 10:00 on the same day, and those
                // that end before they start.
                if (end <= start)
                {
                    AdvMessageBoxExt.Show("The end of the event must come after its start.");
                    return;
                }

                int[] resources = this.clbResources.CheckedItems.Cast<BDResource>().Select(r => r.ResourceSys).ToArray();
                List<string> conflicts = CheckResourceAvailability(this.EventSys, start, end, resources, this.Recurrence, this.RecurringItem);
                // The "s" is added in both places only for more than one clash. Answering No keeps
                // the wizard open with its entries.
                if (conflicts.Count > 0 && MessageBox.Show(this,
                    string.Format("Event '{0}' has conflict{1} with the following resource{1}: {2}{3}Are you sure you want to proceed?",
                        name, conflicts.Count > 1 ? "s" : string.Empty, DABoard.List2String(conflicts, ", "), Environment.NewLine),
                    "Resource Scheduling Conflict", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // If Save throws, the catch shows the error, the form stays open, and
                // selectedResources and DialogResult stay unchanged.
                this.Save(name, start, end, resources);
                this.selectedResources = resources.ToList();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Builds the named parameters of one InsertUpdateEvents call from the controls and the
        /// current user; the caller's fields are read only for EventSys, selectedUsers and the
        /// series data.
        /// </summary>
        private void Save(string name, DateTime start, DateTime end, int[] resources)
        {
            bool meOnly = this.rbMe.Checked;
            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("Action", this.EventSys.HasValue ? 2 : 1));
            items.Add(new Item("EventSys", this.EventSys));
            items.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
            items.Add(new Item("EventName", name));
            items.Add(new Item("EventDescription", this.tbDescription.Text));
            items.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
            items.Add(new Item("ContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
            items.Add(new Item("AllDay", this.cbAllDay.Checked ? 1 : 0));
            items.Add(new Item("ExcludeMe", this.cbExcludeMe.Checked ? 1 : 0));
            // FutureStatus switches the future status on, AddFutureStatus is the status it sets and
            // AutoReturnStatus whether the people return on their own at the event's end.
            object statusSys = this.cbAddFutureStatus.Checked ? SelectedSys(this.cbStatus) : null;
            // 0 stands for "no status" here, while FutureStatus and AutoReturnStatus are sent as
            // 0/1 flags.
            items.Add(new Item("AddFutureStatus", statusSys ?? 0));
            items.Add(new Item("MeOnly", meOnly ? 1 : 0));
            items.Add(new Item("FutureStatus", statusSys != null ? 1 : 0));
            // Set only when both a status and a return status are chosen.
            items.Add(new Item("AutoReturnStatus", statusSys != null && SelectedSys(this.cbReturnStatus) != null ? 1 : 0));
            items.Add(new Item("FutureStatusMessage", this.tbNote.Text));
            items.Add(new Item("PrivateNote", null));
            items.Add(new Item("EmailNote", null));
            items.Add(new Item("AutoAccept", this.cbAutoAccept.Checked ? 1 : 0));
            items.Add(new Item("ResourceSysString", DABoard.List2String(resources, ";")));
            // Only the keys of selectedUsers are sent, joined with ";", for example "4;9".
            items.Add(new Item("ContactSysString", this.selectedUsers != null ? DABoard.List2String(this.selectedUsers.Select(u => u.Key).ToArray(), ";") : string.Empty));

            FutureStatusItem r = this.RecurringItem;
            if (this.Recurrence && r != null)
            {
                // A series keeps its range and rule; the time of day and length come from the
                // times entered here.
                items.Add(new Item("StartDateTime", r.DurationStartDate));
                items.Add(new Item("EndDateTime", r.DurationEndDate));
                items.Add(new Item("Recurrence", true));
                items.Add(new Item("RecurringTypeSys", r.RecurringTypeSys));
                items.Add(new Item("RunOnceLaunchDateTime", r.RunOnceLaunchDateTime));
                items.Add(new Item("DailyFrequencyTypeSys", r.DailyFrequencyTypeSys));
                items.Add(new Item("DurationStartDate", r.DurationStartDate));
                items.Add(new Item("DurationEndDate", r.DurationEndDate));
                items.Add(new Item("DailyStartTime", r.DailyStartTime));
                items.Add(new Item("DailyEndTime", r.DailyEndTime));
                // Writes back into the caller's RecurringItem, so that object holds the new start
                // after the save.
                r.DailyOccursOnceTime = start;
                items.Add(new Item("DailyOccursOnceTime", r.DailyOccursOnceTime));
                items.Add(new Item("DailyOccursEvery", r.DailyOccursEvery));
                items.Add(new Item("RecursEveryPeriod", r.RecursEveryPeriod));
                items.Add(new Item("SelectedDayCode", r.SelectedDayCode));
                items.Add(new Item("MonthlyDay", r.MonthlyDay));
                items.Add(new Item("MonthlyFrequencyTypeSys", r.MonthlyFrequencyTypeSys));
                items.Add(new Item("MonthlyWeekOrderSys", r.MonthlyWeekOrderSys));
                // Occurrence length in whole seconds: 9:00 to 10:30 gives 5400, and a one-day
                // all-day event gives 86400.
                r.OccurrenceDurationInSeconds = (int)(end - start).TotalSeconds;
                items.Add(new Item("OccurrenceDurationInSeconds", r.OccurrenceDurationInSeconds));
                // Generated after the two values above are set, so the summary reflects the new
                // time and length.
                items.Add(new Item("ScheduleDescription", r.GenerateScheduleSummary()));
            }
            else
            {
                // A single event uses the start and end built in OK, including the all-day
                // midnights.
                items.Add(new Item("StartDateTime", start));
                items.Add(new Item("EndDateTime", end));
                items.Add(new Item("Recurrence", false));
            }

            EIOBoardData.DABoard.InsertUpdateEvents(items);
        }
    }
}
