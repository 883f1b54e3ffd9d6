/*
 * Builds a preview of paid hours per contact, day and payroll type from status history, and can
 * save it as timecards. The wizard sets the option properties and calls RefreshDataIfNeeded. That
 * method runs ComputePreview only when IsChanged is set or the options' key differs from the last
 * computed one, and it waits while LastTimecardsWorker runs, whose completion calls back in.
 * ComputePreview turns each contact's history into paid intervals per payroll type, cuts them per
 * day, rounds them and fills the preview list that the grid, summary and SaveTimeCards read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The "Preview Created Time Card" page of the timecard wizard: for each selected contact and
    /// each payroll type of the template the time of each day of the pay period, taken from the
    /// status history (the statuses the payroll type counts), clipped to the working times when
    /// they are enforced and rounded as the payroll options say. SaveTimeCards creates the
    /// timecards (one per contact, a detail per day and payroll type) and returns their keys.
    /// </summary>
    public class ReviewTimeCardDetailUC : UserControl
    {
        private readonly Label lblSummary;
        private readonly DataGridView dgvPreview;
        /// <summary>
        /// One entry per contact, day of the period and payroll type, zero-hour days included; the
        /// grid and the timecard details leave the zeros out.
        /// </summary>
        private readonly List<PreviewDay> preview = new List<PreviewDay>();
        private BackgroundWorker lastTimecardsWorker;
        /// <summary>
        /// OptionsKey of the last successful computation; a failed computation leaves it unchanged,
        /// so the next call computes again.
        /// </summary>
        private string computedFor;

        public ReviewTimeCardDetailUC()
        {
            this.lblSummary = new Label { Name = "lblSummary", Dock = DockStyle.Top, Height = 22 };
            this.dgvPreview = new DataGridView
            {
                Name = "dgvPreview",
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            this.dgvPreview.Columns.Add("Employee", "Employee");
            this.dgvPreview.Columns.Add("WorkDate", "Work Date");
            this.dgvPreview.Columns.Add("PayrollType", "Payroll Type");
            this.dgvPreview.Columns.Add("Hours", "Hours");
            this.dgvPreview.Columns["Hours"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Controls.Add(this.dgvPreview);
            this.Controls.Add(this.lblSummary);
        }

        #region Options the wizard sets

        public DateTime TimecardStartDate { get; set; }
        public DateTime TimecardEndDate { get; set; }
        /// <summary>The contacts' ContactSys, comma-separated.</summary>
        public string SelectedContacts { get; set; }
        /// <summary>The export template (TimeCardTemplateSys).</summary>
        public DataRow TemplateRow { get; set; }
        /// <summary>The minutes each day's time is rounded to (0: no rounding).</summary>
        public float MinuteRounding { get; set; }
        public bool RoundUp { get; set; }
        public bool RoundDown { get; set; }
        /// <summary>Whether only the time between StartWorkingTime and EndWorkingTime counts.</summary>
        public bool EnforceTimes { get; set; }
        public DateTime StartWorkingTime { get; set; }
        public DateTime EndWorkingTime { get; set; }
        /// <summary>Set when an option changed, so the preview is computed again.</summary>
        public bool IsChanged { get; set; }
        /// <summary>The number of timecards the preview holds.</summary>
        public int TimecardCount { get; set; }

        /// <summary>
        /// The pay period page's loader of the contacts' last timecards; the preview waits for it.
        /// </summary>
        public BackgroundWorker LastTimecardsWorker
        {
            get { return this.lastTimecardsWorker; }
            // Moves the completion handler from the old worker to the new one, so it is attached
            // to one worker only and never twice.
            set
            {
                if (this.lastTimecardsWorker != null)
                    this.lastTimecardsWorker.RunWorkerCompleted -= this.LastTimecardsWorker_RunWorkerCompleted;
                this.lastTimecardsWorker = value;
                if (value != null)
                    value.RunWorkerCompleted += this.LastTimecardsWorker_RunWorkerCompleted;
            }
        }

        #endregion

        /// <summary>Whether the preview holds any paid time to save.</summary>
        public bool IsTimeCardCreated()
        {
            return this.preview.Any(d => d.Hours > 0);
        }

        /// <summary>
        /// Computes the preview again when an option, the period or the contacts changed.
        /// </summary>
        public void RefreshDataIfNeeded()
        {
            if (this.LastTimecardsWorker != null && this.LastTimecardsWorker.IsBusy)
            {
                // Computed when the loader finishes.
                this.IsChanged = true;
                return;
            }
            // Work is skipped only when nothing is marked changed and the options still give the
            // last key; IsChanged is cleared only after a successful computation.
            if (!this.IsChanged && this.computedFor == this.OptionsKey())
                return;
            try
            {
                this.UseWaitCursor = true;
                this.ComputePreview();
                this.IsChanged = false;
                this.computedFor = this.OptionsKey();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
            finally
            {
                this.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Creates the previewed timecards; returns their TimeCardSys comma-separated, or "-1" when
        /// saving failed.
        /// </summary>
        public string SaveTimeCards()
        {
            try
            {
                List<string> created = new List<string>();
                // A timecard is created for every contact in the preview, even one whose days are
                // all zero, and details follow for paid days only. The new key is read from the
                // first row of the returned table.
                foreach (IGrouping<int, PreviewDay> card in this.preview.GroupBy(d => d.ContactSys))
                {
                    ArrayList<Item> items = new ArrayList<Item>();
                    items.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
                    items.Add(new Item("ContactSys", card.Key));
                    items.Add(new Item("StartDate", this.TimecardStartDate.Date));
                    items.Add(new Item("EndDate", this.TimecardEndDate.Date));
                    items.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
                    DataSet ds = EIOBoardData.DABoard.CreateTimeCard(items);
                    int timeCardSys = Convert.ToInt32(ds.Tables[0].Rows[0]["TimeCardSys"]);
                    foreach (PreviewDay day in card.Where(d => d.Hours > 0))
                    {
                        ArrayList<Item> detail = new ArrayList<Item>();
                        detail.Add(new Item("TimeCardSys", timeCardSys));
                        detail.Add(new Item("WorkDate", day.WorkDate));
                        detail.Add(new Item("PayrollTypeSys", day.PayrollTypeSys));
                        detail.Add(new Item("PaidTime", day.Hours));
                        detail.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
                        // Type 1: hours paid (0 would be the base pay rate).
                        detail.Add(new Item("TimecardDetailType", 1));
                        detail.Add(new Item("TimecardDetailValue", null));
                        EIOBoardData.DABoard.CreateTimeCardDetail(detail);
                    }
                    created.Add(timeCardSys.ToString());
                }
                // Cards 41 and 42 give "41,42"; an empty preview gives an empty string.
                return string.Join(",", created);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
                return "-1";
            }
        }

        private void LastTimecardsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only a pending change while the page is visible triggers the recompute; it is posted
            // to the UI thread when needed, because it fills the grid.
            if (this.IsDisposed || !this.Visible || !this.IsChanged)
                return;
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(this.RefreshDataIfNeeded));
            else
                this.RefreshDataIfNeeded();
        }

        private string OptionsKey()
        {
            // Only the time of day of the working times enters the key, matching DayMinutes, which
            // uses only that; a change in any joined value gives a new key.
            return string.Join("|", this.SelectedContacts, this.TimecardStartDate.Ticks, this.TimecardEndDate.Ticks, this.MinuteRounding, this.RoundUp,
                this.RoundDown, this.EnforceTimes, this.StartWorkingTime.TimeOfDay, this.EndWorkingTime.TimeOfDay);
        }

        /// <summary>The template's payroll types (PayrollTypeSys, PayrollTypeAlias), in their order.</summary>
        private List<DataRow> PayrollTypes()
        {
            ArrayList<Item> parameters = new ArrayList<Item>();
            parameters.Add(new Item("TimeCardTamplateSys", this.TemplateRow["TimeCardTemplateSys"]));
            parameters.Add(new Item("UseOldReturns", 0));
            DataSet ds = EIOBoardData.DABoard.GetTemplatePayrollTypes(parameters);
            // An empty result throws; RefreshDataIfNeeded shows the error and leaves the preview
            // to be computed again.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                throw new InvalidOperationException("The export template has no payroll type.");
            return ds.Tables[0].Rows.Cast<DataRow>().ToList();
        }

        private void ComputePreview()
        {
            this.preview.Clear();
            DateTime periodStart = this.TimecardStartDate.Date;
            // periodEnd is exclusive: a start on the 1st and an end on the 7th give seven days,
            // from midnight of the 1st to midnight of the 8th.
            DateTime periodEnd = this.TimecardEndDate.Date.AddDays(1);
            List<DataRow> payrollTypes = this.PayrollTypes();
            foreach (string part in (this.SelectedContacts ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int contactSys;
                // Entries that are not integers are skipped, and an end before the start skips
                // every contact, leaving an empty preview.
                if (!int.TryParse(part.Trim(), out contactSys) || periodEnd <= periodStart)
                    continue;
                UserInfo user = DataAccess.DAUser.CurrentObject.FindByContactSys(contactSys);
                string name = user != null ? user.GetFullName() : contactSys.ToString();
                // Fetched once per contact and reused for every payroll type; the paid statuses
                // below are queried per contact and type.
                DataSet[] ds = EIOBoardData.DABoard.GetAllAtOncePreviousStatus_ReportTimeAndAttendance(contactSys, periodStart, periodEnd,
                    EIOBoardData.DABoard.CurrentUser.OrganizationSys, null, null);
                foreach (DataRow payrollType in payrollTypes)
                {
                    int payrollTypeSys = Convert.ToInt32(payrollType["PayrollTypeSys"]);
                    HashSet<int> statuses = new HashSet<int>(EIOBoardData.DABoard.GetPayrollTypeStatuses(payrollTypeSys).Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["StatusSys"])));
                    List<Tuple<DateTime, DateTime>> paid = PaidIntervals(ds, periodStart, periodEnd, statuses);
                    for (DateTime day = periodStart; day < periodEnd; day = day.AddDays(1))
                    {
                        double minutes = this.DayMinutes(paid, day);
                        // Minutes are rounded first, then converted to hours with two decimals:
                        // 487 minutes rounded to the nearest 15 gives 480, or 8.00 hours.
                        this.preview.Add(new PreviewDay { ContactSys = contactSys, Employee = name, WorkDate = day, PayrollTypeSys = payrollTypeSys,
                            PayrollType = Convert.ToString(payrollType["PayrollTypeAlias"]), Hours = Math.Round((decimal)(this.Round(minutes) / 60.0), 2) });
                    }
                }
            }

            this.dgvPreview.Rows.Clear();
            foreach (PreviewDay day in this.preview.Where(d => d.Hours > 0))
                this.dgvPreview.Rows.Add(day.Employee, day.WorkDate.ToShortDateString(), day.PayrollType, day.Hours.ToString("0.00"));
            // Counts only contacts with paid time, so it can be less than the number of cards
            // SaveTimeCards creates.
            this.TimecardCount = this.preview.Where(d => d.Hours > 0).Select(d => d.ContactSys).Distinct().Count();
            // The inclusive last day is shown by stepping back one day from the exclusive end.
            this.lblSummary.Text = string.Format("{0} timecard(s), {1:0.00} hours, {2:d} - {3:d}", this.TimecardCount,
                this.preview.Sum(d => d.Hours), periodStart, periodEnd.AddDays(-1));
        }

        /// <summary>
        /// The periods of the statuses given within start..end: the status in force at start (when
        /// given) until the first entry, and each current entry of them until the next.
        /// </summary>
        private static List<Tuple<DateTime, DateTime>> PaidIntervals(DataSet[] ds, DateTime start, DateTime end, HashSet<int> statuses)
        {
            List<Tuple<DateTime, DateTime>> result = new List<Tuple<DateTime, DateTime>>();
            // ds[0] gives the status in force before the period and ds[1] its status entries; a
            // missing set counts as empty.
            DataTable previous = ds != null && ds.Length > 0 && ds[0] != null && ds[0].Tables.Count > 0 ? ds[0].Tables[0] : null;
            DataTable entries = ds != null && ds.Length > 1 && ds[1] != null && ds[1].Tables.Count > 0 ? ds[1].Tables[0] : null;
            // When a CurrentValue column exists, only rows with value 1 are used; sorting by
            // TimeStamp makes rows[0] the first change.
            List<DataRow> rows = entries != null
                ? entries.Rows.Cast<DataRow>().Where(r => !entries.Columns.Contains("CurrentValue") || Convert.ToInt32(r["CurrentValue"]) == 1).OrderBy(r => Convert.ToDateTime(r["TimeStamp"])).ToList()
                : new List<DataRow>();

            DateTime firstEntry = rows.Count > 0 ? Convert.ToDateTime(rows[0]["TimeStamp"]) : end;
            if (previous != null && previous.Rows.Count > 0 && statuses.Contains(Convert.ToInt32(previous.Rows[0]["StatusSys"])))
                result.Add(Tuple.Create(start, Min(firstEntry, end, DateTime.Now)));
            foreach (DataRow row in rows)
            {
                if (!statuses.Contains(Convert.ToInt32(row["StatusSys"])))
                    continue;
                DateTime from = Max(Convert.ToDateTime(row["TimeStamp"]), start);
                // Each counted entry is clipped to the period and to now, so future time counts
                // nothing; an entry wholly outside gives to <= from and is dropped.
                DateTime to = Min(Convert.ToDateTime(row["EndDate"]), end, DateTime.Now);
                if (to > from)
                    result.Add(Tuple.Create(from, to));
            }
            return result;
        }

        /// <summary>The paid minutes of one day, within the working times when they are enforced.</summary>
        private double DayMinutes(List<Tuple<DateTime, DateTime>> paid, DateTime day)
        {
            DateTime from = day, to = day.AddDays(1);
            // The working window applies only when it ends after it starts; a window such as
            // 22:00–06:00 falls back to the whole day.
            if (this.EnforceTimes && this.EndWorkingTime.TimeOfDay > this.StartWorkingTime.TimeOfDay)
            {
                from = day + this.StartWorkingTime.TimeOfDay;
                to = day + this.EndWorkingTime.TimeOfDay;
            }
            // Each interval adds its overlap with the window, or 0 when they do not meet:
            // 07:30–12:00 against 08:00–17:00 adds 240 minutes.
            return paid.Sum(p => Math.Max(0, (Min(p.Item2, to, to) - Max(p.Item1, from)).TotalMinutes));
        }

        /// <summary>Rounds to MinuteRounding minutes: up, down, or to the nearest.</summary>
        private double Round(double minutes)
        {
            // With no rounding step, or with zero or negative minutes, the value is returned
            // unchanged.
            if (this.MinuteRounding <= 0 || minutes <= 0)
                return minutes;
            double steps = minutes / this.MinuteRounding;
            // RoundUp wins over RoundDown; with neither, halves round away from zero. 487 minutes
            // in steps of 15 is 32.47 steps: up gives 495, while down and nearest both give 480.
            steps = this.RoundUp ? Math.Ceiling(steps) : this.RoundDown ? Math.Floor(steps) : Math.Round(steps, MidpointRounding.AwayFromZero);
            return steps * this.MinuteRounding;
        }

        private static DateTime Min(DateTime a, DateTime b, DateTime c)
        {
            DateTime m = a < b ? a : b;
            return m < c ? m : c;
        }

        private static DateTime Max(DateTime a, DateTime b)
        {
            return a > b ? a : b;
        }

        /// <summary>
        /// One preview entry; Hours is already rounded and in hours, and WorkDate is midnight of
        /// its day.
        /// </summary>
        private class PreviewDay
        {
            public int ContactSys;
            public string Employee;
            public DateTime WorkDate;
            public int PayrollTypeSys;
            public string PayrollType;
            public decimal Hours;
        }
    }
}
