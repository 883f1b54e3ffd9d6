// Stand-in for DevExpress XtraScheduler's DateNavigator (DevExpress.XtraScheduler): a
// MonthCalendar whose selected days are the days its SchedulerControl shows. Choosing days shows
// them in the scheduler; moving the scheduler moves the selection.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraScheduler
{
    /// <summary>
    /// The selected days of a DateNavigator; adding or clearing ranges changes the selection.
    /// </summary>
    public class DateNavigatorRangeCollection : DateRangeCollection
    {
        private readonly DateNavigator owner;

        internal DateNavigatorRangeCollection(DateNavigator owner)
        {
            this.owner = owner;
        }

        public new void Add(DateRange range)
        {
            base.Add(range);
            owner.SelectRanges();
        }

        public new void Clear()
        {
            base.Clear();
        }
    }

    /// <summary>
    /// A month calendar tied to a scheduler.
    /// </summary>
    public class DateNavigator : MonthCalendar, ISupportInitialize
    {
        private SchedulerControl schedulerControl;
        private bool updating;

        public DateNavigator()
        {
            MaxSelectionCount = 42;
            SelectedRanges = new DateNavigatorRangeCollection(this);
        }

        /// <summary>
        /// The scheduler that shows the selected days.
        /// </summary>
        public SchedulerControl SchedulerControl
        {
            get { return schedulerControl; }
            set
            {
                if (schedulerControl != null)
                {
                    schedulerControl.VisibleIntervalChanged -= SchedulerControl_VisibleIntervalChanged;
                }
                schedulerControl = value;
                if (schedulerControl != null)
                {
                    schedulerControl.VisibleIntervalChanged += SchedulerControl_VisibleIntervalChanged;
                }
            }
        }

        public DateNavigatorRangeCollection SelectedRanges { get; }

        /// <summary>
        /// The settings of the time editor the calendar offers.
        /// </summary>
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public bool AllowAnimatedContentChange { get; set; }

        public Padding CellPadding { get; set; }

        public bool ShowTodayButton
        {
            get { return ShowToday; }
            set { ShowToday = value; }
        }

        public new DayOfWeek FirstDayOfWeek
        {
            get { return base.FirstDayOfWeek == Day.Default ? DayOfWeek.Sunday : (DayOfWeek)(((int)base.FirstDayOfWeek + 1) % 7); }
            set { base.FirstDayOfWeek = (Day)(((int)value + 6) % 7); }
        }

        /// <summary>
        /// Raised when the selected days change, by the user or by the scheduler.
        /// </summary>
        public event EventHandler EditValueChanged;

        /// <summary>
        /// Selects the days of the ranges (from the first start to the last end) and shows them.
        /// </summary>
        internal void SelectRanges()
        {
            if (SelectedRanges.Count == 0)
            {
                return;
            }
            DateTime first = DateTime.MaxValue;
            DateTime end = DateTime.MinValue;
            foreach (DateRange range in SelectedRanges)
            {
                first = range.StartDate < first ? range.StartDate : first;
                end = range.EndDate > end ? range.EndDate : end;
            }
            DateTime last = end.Date > first.Date && end == end.Date ? end.AddDays(-1) : end;
            SetSelectionRange(first.Date, last.Date);
        }

        protected override void OnDateChanged(DateRangeEventArgs drevent)
        {
            base.OnDateChanged(drevent);
            if (updating)
            {
                return;
            }
            updating = true;
            try
            {
                if (schedulerControl != null)
                {
                    // The scheduler may show more days than were chosen (a whole week or month);
                    // the selection then grows to the days it shows.
                    schedulerControl.ShowDays(SelectionStart, SelectionEnd);
                    TimeInterval interval = schedulerControl.VisibleInterval;
                    SetSelectionRange(interval.Start.Date, interval.End.AddDays(-1).Date);
                }
            }
            finally
            {
                updating = false;
            }
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void SchedulerControl_VisibleIntervalChanged(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            TimeInterval interval = schedulerControl.VisibleInterval;
            updating = true;
            try
            {
                SetSelectionRange(interval.Start.Date, interval.End.AddDays(-1).Date);
            }
            finally
            {
                updating = false;
            }
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Draws the day names and day numbers over the calendar (Mono's month calendar lays
        /// them out but leaves them blank), the selected days highlighted and today outlined.
        /// Days of the months before and after are left blank.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (Font bold = new Font(Font, FontStyle.Bold))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                int dayNamesTop = -1;
                int dayNamesBottom = -1;
                foreach (KeyValuePair<Rectangle, HitArea> row in Rows())
                {
                    if (row.Value == HitArea.DayOfWeek)
                    {
                        dayNamesTop = row.Key.Top;
                        dayNamesBottom = row.Key.Bottom;
                        g.FillRectangle(SystemBrushes.Window, row.Key);
                        continue;
                    }
                    List<KeyValuePair<Rectangle, HitTestInfo>> cells = RowCells(row.Key);
                    int known = cells.FindIndex(c => c.Value.HitArea == HitArea.Date);
                    if (dayNamesTop >= 0 && known >= 0)
                    {
                        // Days of other months may come back merged, so the names are placed one
                        // day-cell width apart from a known day instead.
                        Rectangle day = cells[known].Key;
                        for (int j = -6; j <= 6; j++)
                        {
                            int x = day.X + j * day.Width;
                            if (x >= 0 && x + day.Width <= Width + 2)
                            {
                                DayOfWeek name = (DayOfWeek)((((int)cells[known].Value.Time.DayOfWeek + j) % 7 + 7) % 7);
                                g.DrawString(CultureInfo.CurrentCulture.DateTimeFormat.GetShortestDayName(name), Font, SystemBrushes.ControlText,
                                    new Rectangle(x, dayNamesTop, day.Width, dayNamesBottom - dayNamesTop), center);
                            }
                        }
                    }
                    foreach (KeyValuePair<Rectangle, HitTestInfo> cell in cells)
                    {
                        Rectangle bounds = cell.Key;
                        DateTime day = cell.Value.Time.Date;
                        if (cell.Value.HitArea != HitArea.Date)
                        {
                            g.FillRectangle(SystemBrushes.Window, bounds);
                            continue;
                        }
                        bool selected = day >= SelectionStart.Date && day <= SelectionEnd.Date;
                        g.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Window, bounds);
                        g.DrawString(day.Day.ToString(CultureInfo.CurrentCulture), day == TodayDate.Date ? bold : Font,
                            selected ? SystemBrushes.HighlightText : SystemBrushes.ControlText, bounds, center);
                        if (day == TodayDate.Date)
                        {
                            g.DrawRectangle(Pens.Red, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                        }
                    }
                    dayNamesTop = -1;
                }
            }
        }

        /// <summary>
        /// The rows of day names and days, found by hit tests down the middle of the control.
        /// </summary>
        private List<KeyValuePair<Rectangle, HitArea>> Rows()
        {
            List<KeyValuePair<Rectangle, HitArea>> rows = new List<KeyValuePair<Rectangle, HitArea>>();
            int y = 0;
            while (y < Height)
            {
                HitTestInfo first = HitTest(Width / 2, y);
                if (!IsCell(first.HitArea))
                {
                    y++;
                    continue;
                }
                int top = y;
                while (y < Height && SameCell(HitTest(Width / 2, y), first))
                {
                    y++;
                }
                rows.Add(new KeyValuePair<Rectangle, HitArea>(new Rectangle(0, top, Width, y - top), first.HitArea));
            }
            return rows;
        }

        /// <summary>
        /// The day cells of a row, found by hit tests across it.
        /// </summary>
        private List<KeyValuePair<Rectangle, HitTestInfo>> RowCells(Rectangle row)
        {
            List<KeyValuePair<Rectangle, HitTestInfo>> cells = new List<KeyValuePair<Rectangle, HitTestInfo>>();
            int middle = (row.Top + row.Bottom) / 2;
            int x = 0;
            while (x < Width)
            {
                HitTestInfo hit = HitTest(x, middle);
                if (!IsCell(hit.HitArea))
                {
                    x++;
                    continue;
                }
                int left = x;
                while (x < Width && SameCell(HitTest(x, middle), hit))
                {
                    x++;
                }
                cells.Add(new KeyValuePair<Rectangle, HitTestInfo>(new Rectangle(left, row.Top, x - left, row.Height), hit));
            }
            return cells;
        }

        private static bool IsCell(HitArea area)
        {
            return area == HitArea.Date || area == HitArea.PrevMonthDate || area == HitArea.NextMonthDate || area == HitArea.DayOfWeek;
        }

        private static bool SameCell(HitTestInfo a, HitTestInfo b)
        {
            return a.HitArea == b.HitArea && (a.HitArea == HitArea.DayOfWeek || a.Time.Date == b.Time.Date);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
