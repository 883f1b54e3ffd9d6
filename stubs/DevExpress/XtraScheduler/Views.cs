// Stand-in for the views and options of DevExpress XtraScheduler (DevExpress.XtraScheduler:
// SchedulerViewType, DayView, WorkWeekView, TimelineView and the other views, time rulers and
// option objects). A view decides which days the SchedulerControl stand-in lists.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.XtraScheduler
{
    /// <summary>
    /// The views a scheduler shows (the numbers match the product's own ScheduleViewTypes).
    /// </summary>
    public enum SchedulerViewType
    {
        Day = 0,
        Week = 1,
        Month = 2,
        WorkWeek = 3,
        Timeline = 4,
        Gantt = 5,
        FullWeek = 6,
        Agenda = 7
    }

    /// <summary>
    /// How appointments are grouped: not at all, by date, or by resource.
    /// </summary>
    public enum SchedulerGroupType
    {
        None = 0,
        Date = 1,
        Resource = 2
    }

    /// <summary>
    /// Days of the week as bits (Sunday 1, Monday 2, … Saturday 64).
    /// </summary>
    [Flags]
    public enum WeekDays
    {
        WorkDays = 62,
        EveryDay = 127
    }

    public enum ToolTipVisibility
    {
        Standard,
        Always
    }

    /// <summary>
    /// A span of the day, such as the working hours.
    /// </summary>
    public class TimeOfDayInterval
    {
        public TimeOfDayInterval(TimeSpan start, TimeSpan end)
        {
            Start = start;
            End = end;
        }

        public TimeSpan Start { get; set; }

        public TimeSpan End { get; set; }
    }

    /// <summary>
    /// The time scale shown beside a day view.
    /// </summary>
    public class TimeRuler
    {
        public string Caption { get; set; }
    }

    public class TimeRulerCollection : List<TimeRuler>
    {
    }

    /// <summary>
    /// What every view has: whether it may be chosen, and the days it shows around a date.
    /// </summary>
    public abstract class SchedulerViewBase
    {
        internal SchedulerViewBase(SchedulerViewType type)
        {
            Type = type;
        }

        public SchedulerViewType Type { get; }

        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The first day shown when the view shows the date.
        /// </summary>
        internal virtual DateTime FirstDay(DateTime date)
        {
            return date.Date;
        }

        /// <summary>
        /// The number of days shown from the first day.
        /// </summary>
        internal abstract int DayCount(DateTime firstDay);

        /// <summary>
        /// The first day shown one step back (or forward, for a positive step).
        /// </summary>
        internal virtual DateTime Step(DateTime firstDay, int direction)
        {
            return firstDay.AddDays(direction * DayCount(firstDay));
        }

        internal static DateTime WeekStart(DateTime date, DayOfWeek firstDay)
        {
            int back = ((int)date.DayOfWeek - (int)firstDay + 7) % 7;
            return date.Date.AddDays(-back);
        }
    }

    /// <summary>
    /// A view of single days with a time scale that zooms in and out.
    /// </summary>
    public class DayView : SchedulerViewBase
    {
        private static readonly int[] scales = { 60, 30, 15, 10, 6, 5 };

        public DayView() : this(SchedulerViewType.Day)
        {
        }

        internal DayView(SchedulerViewType type) : base(type)
        {
        }

        /// <summary>
        /// The length of one time slot.
        /// </summary>
        public TimeSpan TimeScale { get; set; } = TimeSpan.FromMinutes(30);

        public TimeOfDayInterval WorkTime { get; } = new TimeOfDayInterval(TimeSpan.FromHours(8), TimeSpan.FromHours(17));

        public TimeRulerCollection TimeRulers { get; } = new TimeRulerCollection();

        public bool AllDayAreaScrollBarVisible { get; set; }

        /// <summary>
        /// How many days the view shows (set by choosing several days in the date navigator).
        /// </summary>
        internal int Days { get; set; } = 1;

        internal override int DayCount(DateTime firstDay)
        {
            return Days;
        }

        /// <summary>
        /// Makes the time slots one step shorter (zoom in) or longer (zoom out).
        /// </summary>
        internal void Zoom(bool zoomIn)
        {
            int minutes = (int)TimeScale.TotalMinutes;
            int index = Array.FindIndex(scales, scale => scale <= minutes);
            index = index < 0 ? scales.Length - 1 : index;
            index = Math.Max(0, Math.Min(scales.Length - 1, index + (zoomIn ? 1 : -1)));
            TimeScale = TimeSpan.FromMinutes(scales[index]);
        }
    }

    /// <summary>
    /// Monday to Friday of a week.
    /// </summary>
    public class WorkWeekView : DayView
    {
        public WorkWeekView() : base(SchedulerViewType.WorkWeek)
        {
        }

        /// <summary>
        /// The Monday of the week (by the culture's first day of the week) holding the date.
        /// </summary>
        internal override DateTime FirstDay(DateTime date)
        {
            DateTime weekStart = WeekStart(date, CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
            return weekStart.AddDays(((int)DayOfWeek.Monday - (int)weekStart.DayOfWeek + 7) % 7);
        }

        internal override int DayCount(DateTime firstDay)
        {
            return 5;
        }

        internal override DateTime Step(DateTime firstDay, int direction)
        {
            return firstDay.AddDays(7 * direction);
        }
    }

    /// <summary>
    /// A whole week, from the culture's first day of the week.
    /// </summary>
    public class WeekView : SchedulerViewBase
    {
        public WeekView() : this(SchedulerViewType.Week)
        {
        }

        internal WeekView(SchedulerViewType type) : base(type)
        {
        }

        internal override DateTime FirstDay(DateTime date)
        {
            return WeekStart(date, CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
        }

        internal override int DayCount(DateTime firstDay)
        {
            return 7;
        }
    }

    /// <summary>
    /// A whole week laid out in day columns.
    /// </summary>
    public class FullWeekView : WeekView
    {
        public FullWeekView() : base(SchedulerViewType.FullWeek)
        {
        }
    }

    /// <summary>
    /// A calendar month.
    /// </summary>
    public class MonthView : SchedulerViewBase
    {
        public MonthView() : base(SchedulerViewType.Month)
        {
        }

        internal override DateTime FirstDay(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        internal override int DayCount(DateTime firstDay)
        {
            return DateTime.DaysInMonth(firstDay.Year, firstDay.Month);
        }

        internal override DateTime Step(DateTime firstDay, int direction)
        {
            return firstDay.AddMonths(direction);
        }
    }

    /// <summary>
    /// Days along a time line, a week at a time.
    /// </summary>
    public class TimelineView : SchedulerViewBase
    {
        public TimelineView() : this(SchedulerViewType.Timeline)
        {
        }

        internal TimelineView(SchedulerViewType type) : base(type)
        {
        }

        public TimeOfDayInterval WorkTime { get; } = new TimeOfDayInterval(TimeSpan.FromHours(8), TimeSpan.FromHours(17));

        internal override int DayCount(DateTime firstDay)
        {
            return 7;
        }
    }

    /// <summary>
    /// A time line of resources.
    /// </summary>
    public class GanttView : TimelineView
    {
        public GanttView() : base(SchedulerViewType.Gantt)
        {
        }
    }

    /// <summary>
    /// A list of the coming week's appointments.
    /// </summary>
    public class AgendaView : SchedulerViewBase
    {
        public AgendaView() : base(SchedulerViewType.Agenda)
        {
        }

        internal override int DayCount(DateTime firstDay)
        {
            return 7;
        }
    }

    /// <summary>
    /// The views of a scheduler.
    /// </summary>
    public class SchedulerViewRepository
    {
        public DayView DayView { get; } = new DayView();

        public WorkWeekView WorkWeekView { get; } = new WorkWeekView();

        public WeekView WeekView { get; } = new WeekView();

        public FullWeekView FullWeekView { get; } = new FullWeekView();

        public MonthView MonthView { get; } = new MonthView();

        public TimelineView TimelineView { get; } = new TimelineView();

        public GanttView GanttView { get; } = new GanttView();

        public AgendaView AgendaView { get; } = new AgendaView();

        internal SchedulerViewBase this[SchedulerViewType type]
        {
            get
            {
                switch (type)
                {
                    case SchedulerViewType.WorkWeek: return WorkWeekView;
                    case SchedulerViewType.Week: return WeekView;
                    case SchedulerViewType.FullWeek: return FullWeekView;
                    case SchedulerViewType.Month: return MonthView;
                    case SchedulerViewType.Timeline: return TimelineView;
                    case SchedulerViewType.Gantt: return GanttView;
                    case SchedulerViewType.Agenda: return AgendaView;
                    default: return DayView;
                }
            }
        }
    }

    /// <summary>
    /// Behaviour options of a scheduler.
    /// </summary>
    public class SchedulerOptionsBehavior
    {
        /// <summary>
        /// Whether reminders pop up in their own form; this scheduler has no reminders.
        /// </summary>
        public bool ShowRemindersForm { get; set; }
    }

    /// <summary>
    /// Display options of a scheduler.
    /// </summary>
    public class SchedulerOptionsView
    {
        /// <summary>
        /// Always shows an appointment's subject and description as a tip when the mouse rests on it.
        /// </summary>
        public ToolTipVisibility ToolTipVisibility { get; set; }
    }
}
