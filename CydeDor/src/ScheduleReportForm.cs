/*
 * Collects a print period, title, column count, weekend and grouping choices, then previews a
 * weekly-style scheduler report over a private SchedulerStorage that only this form fills. Callers
 * load that storage through FillReportSourceData and may subscribe to FetchAppointments, which
 * passes handlers straight to the storage's own event. SetPreferedDate takes a period whose end is
 * exclusive, and the pickers show it with an inclusive last day. Preview turns the pickers back
 * into a half-open interval for the print adapter. The storage lives as long as the form and is
 * disposed when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Reporting;
using Report = DevExpress.XtraScheduler.Demos.Reporting.WeeklyStyle.Report;

namespace CydeDor
{
    /// <summary>
    /// Prints the calendar or resource schedule the schedule screen hands over: the period (the
    /// navigator's selection), the title, weekends and grouping are chosen here, and Preview shows
    /// the weekly-style scheduler report of the appointments in that period.
    /// </summary>
    public class ScheduleReportForm : Form
    {
        /// <summary>
        /// The only data source the report reads: FillReportSourceData fills it, the print adapter
        /// wraps it, and FormClosed disposes it.
        /// </summary>
        private readonly SchedulerStorage storage = new SchedulerStorage();
        private readonly DateTimePicker dtpFrom = new DateTimePicker { Name = "dtpFrom", Format = DateTimePickerFormat.Short };
        private readonly DateTimePicker dtpTo = new DateTimePicker { Name = "dtpTo", Format = DateTimePickerFormat.Short };
        private readonly TextBox tbTitle = new TextBox { Name = "tbTitle", Dock = DockStyle.Fill };
        private readonly CheckBox cbNoWeekends = new CheckBox { Name = "cbNoWeekends", Text = "Don't print weekends", AutoSize = true };
        private readonly CheckBox cbGroupByResource = new CheckBox { Name = "cbGroupByResource", Text = "A page per resource", AutoSize = true };
        /// <summary>
        /// Limits the report to one or two columns; Preview casts the decimal value to int for
        /// ColumnCount.
        /// </summary>
        private readonly NumericUpDown nudColumns = new NumericUpDown { Name = "nudColumns", Minimum = 1, Maximum = 2, Value = 1, Width = 50 };
        private readonly Label lblSlot = new Label { Name = "lblSlot", AutoSize = true };
        private readonly Button btnPreview = new Button { Name = "btnPreview", Text = "&Preview", Width = 80 };
        private readonly Button btnClose = new Button { Name = "btnClose", Text = "Close", Width = 80, DialogResult = DialogResult.Cancel };

        public ScheduleReportForm()
        {
            this.Text = "Print Schedule";
            this.Size = new Size(400, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;

            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            AddRow(table, "From:", this.dtpFrom);
            AddRow(table, "To:", this.dtpTo);
            AddRow(table, "Title:", this.tbTitle);
            AddRow(table, "Columns:", this.nudColumns);
            AddRow(table, string.Empty, this.cbNoWeekends);
            AddRow(table, string.Empty, this.cbGroupByResource);
            AddRow(table, string.Empty, this.lblSlot);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(this.btnClose);
            buttons.Controls.Add(this.btnPreview);
            this.Controls.Add(table);
            this.Controls.Add(buttons);
            this.AcceptButton = this.btnPreview;
            this.CancelButton = this.btnClose;
            this.btnPreview.Click += this.btnPreview_Click;
            this.btnClose.Click += (s, e) => this.Close();
            // The default title is set on Load rather than in the constructor, so ScheduleMode and
            // SelectedUser values assigned after construction are the ones used.
            this.Load += (s, e) => this.tbTitle.Text = this.DefaultTitle();
            this.FormClosed += (s, e) => this.storage.Dispose();
        }

        /// <summary>Whether the calendar or the resource schedule is printed.</summary>
        public ScheduleMode ScheduleMode { get; set; }

        /// <summary>The person whose calendar is printed.</summary>
        public UserInfo SelectedUser { get; set; }

        /// <summary>The view the schedule shows.</summary>
        public SchedulerViewType ActiveViewType { get; set; }

        /// <summary>
        /// Raised (the storage the print reads as sender) when the print asks for the appointments
        /// of the days a page shows, so that the schedule loads them.
        /// </summary>
        public event FetchAppointmentsEventHandler FetchAppointments
        {
            // Handlers attach to the storage itself, so the sender they receive is the storage
            // rather than this form.
            add { this.storage.FetchAppointments += value; }
            remove { this.storage.FetchAppointments -= value; }
        }

        /// <summary>The period to print (end exclusive).</summary>
        public void SetPreferedDate(DateTime start, DateTime end)
        {
            this.dtpFrom.Value = start.Date;
            // The end is exclusive, so the To picker shows the day before it: a start of the 3rd
            // and an end of the 10th show as 3rd to 9th. An end on or before the start day falls
            // back to a one-day period.
            this.dtpTo.Value = (end.Date > start.Date ? end.Date.AddDays(-1) : start.Date);
        }

        /// <summary>
        /// The appointments and resources to print (copies the caller made). append keeps those
        /// handed over before.
        /// </summary>
        public void FillReportSourceData(Appointment[] appointments, Resource[] resources, bool append, SchedulerGroupType groupType)
        {
            // Without append, both collections are emptied first, so repeated calls replace the
            // data rather than accumulate it.
            if (!append)
            {
                this.storage.Appointments.Clear();
                this.storage.Resources.Clear();
            }
            // Null arrays are skipped, so a call with nulls and append false just empties the
            // storage.
            if (resources != null)
                foreach (Resource resource in resources)
                    this.storage.Resources.Add(resource);
            if (appointments != null)
                foreach (Appointment appointment in appointments)
                    this.storage.Appointments.Add(appointment);
            this.cbGroupByResource.Checked = groupType == SchedulerGroupType.Resource;
            // Counted after the additions, so resources kept from earlier appended calls also
            // enable the option.
            this.cbGroupByResource.Enabled = this.storage.Resources.Count > 0;
        }

        /// <summary>The day view's slot length (two hours at least), shown in the dialog.</summary>
        public void SetDailyProperties(TimeSpan timeScale)
        {
            // The cast truncates fractional minutes: a two-hour scale shows as "120-minute slots".
            this.lblSlot.Text = string.Format("Day view, {0}-minute slots", (int)timeScale.TotalMinutes);
        }

        /// <summary>
        /// The panel has two columns and fills them left to right, so each call puts the label in
        /// column 0 and the control in column 1. An empty label still takes column 0, which keeps
        /// the checkboxes aligned with the other inputs.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string label, Control control)
        {
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        private string DefaultTitle()
        {
            if (this.ScheduleMode == ScheduleMode.Resource)
                return "Resource Schedule";
            // Resource mode ignores SelectedUser; without a user, the title is just "Calendar".
            return this.SelectedUser != null ? this.SelectedUser.GetFullName() + " - Calendar" : "Calendar";
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime start = this.dtpFrom.Value.Date;
                // Turns the inclusive To date back into an exclusive end: a To of the 9th gives
                // midnight on the 10th. The check below rejects a To earlier than From, while
                // equal dates pass as a one-day period.
                DateTime end = this.dtpTo.Value.Date.AddDays(1);
                if (end <= start)
                {
                    AdvMessageBoxExt.Show("The end of the period must not come before its start.");
                    return;
                }

                // The using block disposes the report after the preview dialog closes.
                using (Report report = new Report())
                {
                    report.Title = this.tbTitle.Text;
                    report.GroupType = this.cbGroupByResource.Checked ? SchedulerGroupType.Resource : SchedulerGroupType.None;
                    report.DontPrintWeekends = this.cbNoWeekends.Checked;
                    report.ColumnCount = (int)this.nudColumns.Value;
                    // The adapter prints from this form's storage, limited to the half-open
                    // interval from start to end.
                    report.SchedulerAdapter = new SchedulerStoragePrintAdapter(this.storage) { TimeInterval = new TimeInterval(start, end) };
                    report.ShowPreviewDialog();
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or previewing the report is shown in a message box,
                // so it does not escape the click handler.
                AdvMessageBoxExt.Show(ex);
            }
        }
    }
}
