// Stand-in for DevExpress XtraScheduler's DateNavigator (DevExpress.XtraScheduler): a
// MonthCalendar whose selected days are the days its SchedulerControl shows. Choosing days shows
// them in the scheduler; moving the scheduler moves the selection.
using System;
using System.ComponentModel;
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
				schedulerControl?.ShowDays(SelectionStart, SelectionEnd);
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

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
