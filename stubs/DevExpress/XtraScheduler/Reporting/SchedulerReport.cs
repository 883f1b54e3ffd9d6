// Stand-in for DevExpress XtraScheduler's reporting (DevExpress.XtraScheduler.Reporting:
// XtraSchedulerReport, the report week view, and the HorizontalWeek, DayOfWeekHeaders,
// TimeIntervalInfo and CalendarControl report controls): a scheduler report prints the
// appointments of its adapter's interval, asking its storage for each page's days (GetAppointments,
// so that the storage's owner can load them), VisibleWeekCount weeks per page (and one
// group of resources per page when grouped by resource), as a grid of day cells.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraScheduler.Reporting
{
    public enum PrintInColumnMode
    {
        All,
        Odd,
        Even
    }

    public enum PrintContentMode
    {
        CurrentColumn,
        AllColumns
    }

    /// <summary>
    /// Where a scheduler report takes its appointments from.
    /// </summary>
    public abstract class SchedulerPrintAdapter
    {
        public abstract SchedulerStorage Storage { get; }

        /// <summary>
        /// The days to print.
        /// </summary>
        public TimeInterval TimeInterval { get; set; } = new TimeInterval(DateTime.Today, DateTime.Today.AddDays(7));
    }

    /// <summary>
    /// Takes a report's appointments and resources from a storage.
    /// </summary>
    public class SchedulerStoragePrintAdapter : SchedulerPrintAdapter
    {
        private readonly SchedulerStorage storage;

        public SchedulerStoragePrintAdapter(SchedulerStorage storage)
        {
            this.storage = storage;
        }

        public override SchedulerStorage Storage => storage;
    }

    /// <summary>
    /// A view of a scheduler report.
    /// </summary>
    public class ReportViewBase : Component, ISupportInitialize
    {
        public SchedulerGroupType GroupType { get; set; }

        /// <summary>
        /// How many resources one page shows when grouped by resource.
        /// </summary>
        public int VisibleResourceCount { get; set; } = 1;

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// A report view of whole weeks.
    /// </summary>
    public class ReportWeekView : ReportViewBase
    {
        /// <summary>
        /// How many weeks one page shows.
        /// </summary>
        public int VisibleWeekCount { get; set; } = 1;

        /// <summary>
        /// How many columns the week days are printed in; this report prints one.
        /// </summary>
        public int VisibleWeekDayColumnCount { get; set; } = 1;
    }

    public class ReportViewCollection : List<ReportViewBase>
    {
    }

    /// <summary>
    /// What a scheduler report page shows: its weeks, days and appointments.
    /// </summary>
    internal class SchedulerPageData
    {
        public DateTime FirstDay;
        public int Weeks;
        public List<Resource> Resources = new List<Resource>();
        public List<Appointment> Appointments = new List<Appointment>();
    }

    /// <summary>
    /// A report of a scheduler's appointments.
    /// </summary>
    public class XtraSchedulerReport : XtraReport
    {
        public ReportViewCollection Views { get; } = new ReportViewCollection();

        public SchedulerPrintAdapter SchedulerAdapter { get; set; }

        protected override IList<ReportPage> CreatePages()
        {
            ReportWeekView view = Views.OfType<ReportWeekView>().FirstOrDefault() ?? new ReportWeekView();
            TimeInterval interval = SchedulerAdapter?.TimeInterval ?? new TimeInterval(DateTime.Today, DateTime.Today.AddDays(7));
            SchedulerStorage storage = SchedulerAdapter?.Storage;
            int weeks = Math.Max(1, view.VisibleWeekCount);
            DateTime first = WeekStart(interval.Start);
            List<List<Resource>> groups = new List<List<Resource>>();
            if (view.GroupType == SchedulerGroupType.Resource && storage != null && storage.Resources.Count > 0)
            {
                int size = Math.Max(1, view.VisibleResourceCount);
                for (int i = 0; i < storage.Resources.Count; i += size)
                {
                    groups.Add(storage.Resources.Items.Skip(i).Take(size).ToList());
                }
            }
            else
            {
                groups.Add(new List<Resource>());
            }
            List<ReportPage> pages = new List<ReportPage>();
            foreach (List<Resource> group in groups)
            {
                for (DateTime day = first; day < interval.End || day == first; day = day.AddDays(7 * weeks))
                {
                    DateTime end = day.AddDays(7 * weeks);
                    SchedulerPageData data = new SchedulerPageData { FirstDay = day, Weeks = weeks, Resources = group };
                    if (storage != null)
                    {
                        data.Appointments = storage.GetAppointments(new TimeInterval(day, end))
                            .Where(a => a.Start < end && a.End >= day && (group.Count == 0 || a.ResourceIds.Any(id => group.Any(r => Equals(r.Id, id) || ReferenceEquals(r, id) || (id is Resource res && Equals(res.Id, r.Id))))))
                            .OrderBy(a => a.Start).ToList();
                    }
                    pages.Add(new ReportPage { Data = data });
                }
            }
            return pages;
        }

        internal static DateTime WeekStart(DateTime date)
        {
            DayOfWeek firstDay = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            return date.Date.AddDays(-(((int)date.DayOfWeek - (int)firstDay + 7) % 7));
        }
    }

    /// <summary>
    /// A report control tied to a report view.
    /// </summary>
    public abstract class ReportRelatedControlBase : XRControl
    {
        public ReportViewBase View { get; set; }

        /// <summary>
        /// In which of the page's columns the control prints (the report prints one column).
        /// </summary>
        public PrintInColumnMode PrintInColumn { get; set; }

        internal static SchedulerPageData Data(ReportPage page)
        {
            return page?.Data as SchedulerPageData;
        }
    }

    /// <summary>
    /// Weeks printed as rows of day cells listing each day's appointments.
    /// </summary>
    public class HorizontalWeek : ReportRelatedControlBase
    {
        public WeekDays VisibleWeekDays { get; set; } = WeekDays.EveryDay;

        /// <summary>
        /// Whether Saturday and Sunday share one cell; they are printed as separate days here.
        /// </summary>
        public bool CompressWeekend { get; set; }

        /// <summary>
        /// The days of a week row that are printed, from the week's first day.
        /// </summary>
        internal List<int> VisibleDayOffsets(DateTime weekStart)
        {
            List<int> offsets = new List<int>();
            for (int i = 0; i < 7; i++)
            {
                if (((int)VisibleWeekDays & (1 << (int)weekStart.AddDays(i).DayOfWeek)) != 0)
                {
                    offsets.Add(i);
                }
            }
            return offsets;
        }

        protected internal override void Print(Graphics graphics, PointF origin, ReportPage page)
        {
            SchedulerPageData data = Data(page);
            if (data == null)
            {
                return;
            }
            RectangleF bounds = Bounds(origin);
            Font font = Font ?? Control.DefaultFont;
            using (Font small = new Font(font.FontFamily, Math.Max(6f, font.Size - 1)))
            using (Font bold = new Font(font, FontStyle.Bold))
            {
                float rowHeight = bounds.Height / data.Weeks;
                for (int week = 0; week < data.Weeks; week++)
                {
                    DateTime weekStart = data.FirstDay.AddDays(7 * week);
                    List<int> days = VisibleDayOffsets(weekStart);
                    float cellWidth = days.Count == 0 ? 0 : bounds.Width / days.Count;
                    for (int i = 0; i < days.Count; i++)
                    {
                        DateTime day = weekStart.AddDays(days[i]);
                        RectangleF cell = new RectangleF(bounds.X + i * cellWidth, bounds.Y + week * rowHeight, cellWidth, rowHeight);
                        graphics.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                        graphics.DrawString(day.ToString("d MMM", CultureInfo.CurrentCulture), bold, Brushes.Black, cell.X + 2, cell.Y + 2);
                        float y = cell.Y + bold.GetHeight(graphics) + 4;
                        foreach (Appointment appointment in data.Appointments.Where(a => a.Start < day.AddDays(1) && (a.End > day || a.Start >= day)))
                        {
                            string text = appointment.Start.ToString("t", CultureInfo.CurrentCulture) + " " + appointment.Subject;
                            SizeF size = graphics.MeasureString(text, small, (int)(cell.Width - 4));
                            if (y + size.Height > cell.Bottom)
                            {
                                break;
                            }
                            graphics.DrawString(text, small, Brushes.Black, new RectangleF(cell.X + 2, y, cell.Width - 4, size.Height));
                            y += size.Height + 1;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The names of the week days above a HorizontalWeek.
    /// </summary>
    public class DayOfWeekHeaders : ReportRelatedControlBase
    {
        public HorizontalWeek TimeCells { get; set; }

        protected internal override void Print(Graphics graphics, PointF origin, ReportPage page)
        {
            SchedulerPageData data = Data(page);
            if (data == null)
            {
                return;
            }
            RectangleF bounds = Bounds(origin);
            List<int> days = TimeCells?.VisibleDayOffsets(data.FirstDay) ?? Enumerable.Range(0, 7).ToList();
            float width = days.Count == 0 ? 0 : bounds.Width / days.Count;
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                for (int i = 0; i < days.Count; i++)
                {
                    RectangleF cell = new RectangleF(bounds.X + i * width, bounds.Y, width, bounds.Height);
                    graphics.FillRectangle(Brushes.Gainsboro, cell);
                    graphics.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                    graphics.DrawString(CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(data.FirstDay.AddDays(days[i]).DayOfWeek), Font ?? Control.DefaultFont, Brushes.Black, cell, format);
                }
            }
        }
    }

    /// <summary>
    /// The dates (and resources) a page shows.
    /// </summary>
    public class TimeIntervalInfo : ReportRelatedControlBase
    {
        public HorizontalWeek TimeCells { get; set; }

        public PrintContentMode PrintContentMode { get; set; }

        protected internal override void Print(Graphics graphics, PointF origin, ReportPage page)
        {
            SchedulerPageData data = Data(page);
            if (data == null)
            {
                return;
            }
            DateTime last = data.FirstDay.AddDays(7 * data.Weeks - 1);
            string text = data.FirstDay.ToString("D", CultureInfo.CurrentCulture) + Environment.NewLine + last.ToString("D", CultureInfo.CurrentCulture);
            if (data.Resources.Count > 0)
            {
                text += Environment.NewLine + string.Join(", ", data.Resources.Select(r => r.Caption));
            }
            using (Font font = new Font((Font ?? Control.DefaultFont).FontFamily, 11f, FontStyle.Bold))
            {
                graphics.DrawString(text, font, Brushes.Black, Bounds(origin));
            }
        }
    }

    /// <summary>
    /// A small month calendar of the page's first day, its printed days in bold.
    /// </summary>
    public class CalendarControl : ReportRelatedControlBase
    {
        public HorizontalWeek TimeCells { get; set; }

        protected internal override void Print(Graphics graphics, PointF origin, ReportPage page)
        {
            SchedulerPageData data = Data(page);
            if (data == null)
            {
                return;
            }
            RectangleF bounds = Bounds(origin);
            DateTime month = new DateTime(data.FirstDay.Year, data.FirstDay.Month, 1);
            DateTime last = data.FirstDay.AddDays(7 * data.Weeks);
            Font font = Font ?? Control.DefaultFont;
            using (Font small = new Font(font.FontFamily, 7f))
            using (Font bold = new Font(small, FontStyle.Bold))
            {
                float line = bounds.Height / 8;
                float width = bounds.Width / 7;
                graphics.DrawString(month.ToString("MMMM yyyy", CultureInfo.CurrentCulture), bold, Brushes.Black, bounds.X, bounds.Y);
                DateTime start = XtraSchedulerReport.WeekStart(month);
                for (int i = 0; i < 42; i++)
                {
                    DateTime day = start.AddDays(i);
                    if (day.Month != month.Month)
                    {
                        continue;
                    }
                    bool printed = day >= data.FirstDay && day < last;
                    graphics.DrawString(day.Day.ToString(CultureInfo.CurrentCulture), printed ? bold : small, Brushes.Black, bounds.X + (i % 7) * width, bounds.Y + (1 + i / 7) * line);
                }
            }
        }
    }
}
