/*
 * Drives a single DevExpress scheduler control that shows either calendar or resource bookings,
 * plus a grid panel used as a list view. Setting ScheduleMode after the form is created calls
 * OnScheduleModeChanged, which picks the tab, refreshes dates and controls, stops both background
 * loaders, then attaches the matching storage and grouping before reloading. ActiveViewType maps
 * the app's view enum onto the scheduler's view types; List is kept as a separate flag whose
 * setter clears whichever display it leaves. HandleControls is the shared step that brings
 * navigator items, the pressed view buttons, the skin and control visibility back in line with the
 * mode, the list flag and the resource-filtering flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CydeDor;
using GlobalLibrary;
using HelperLibrary;
using EBLP;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using DevExpress.XtraBars;

namespace CydeDor
{
	#region Schedule Form

	public partial class ScheduleForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts as Calendar; the ScheduleMode setter only runs OnScheduleModeChanged once the
		/// form is created, so an earlier assignment changes just this field.
		/// </summary>
		private ScheduleMode scheduleMode = ScheduleMode.Calendar;
		private bool isInplaceEditor = false;
		ArrayList<CalendarHeaderItem> calendarHeaders = null;
		private CalendarHeaderItem selectedCalendarHeader = null;
		private UserInfo selectedUser = null;
		/// <summary>
		/// Backing flag for IsFilteringResources; only HandleControls' resources branch reads it,
		/// where it replaces the scheduler with the resource filter control.
		/// </summary>
		bool isFilteringResources = false;
		/// <summary>
		/// Backing flag for IsListView; while it is true, ActiveViewType reports List whatever view
		/// the scheduler itself holds.
		/// </summary>
		bool isListView = false;
		/// <summary>
		/// While false, the IsListView setter skips its refresh click.
		/// </summary>
		private bool isFormLoadFinished = false;
		/// <summary>
		/// Read with days by ApplyHoursOfOperation; if either list is null, the default 9:00 to
		/// 17:00 work time is used.
		/// </summary>
		private ArrayList<HoursOfOperation> hoursOfOperations = null;
		private ArrayList<Days> days = null;
		private DateTime listViewStart;
		private DateTime listViewEnd;
		/// <summary>
		/// Fallback returned by SelectedResourceList until the resource filter control reports its
		/// resources loaded; created lazily so callers never get null.
		/// </summary>
		private List<int> selectedResourceList = null;
		/// <summary>
		/// Backing field for this form's own UseWaitCursor property, which drives the title suffix
		/// in OnWaitCursorChanged.
		/// </summary>
		private bool localUseWaitCursor;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// One scheduler serves both modes; OnScheduleModeChanged swaps its Storage between
		/// calendarStorage and resourcesStorage.
		/// </summary>
		private DevExpress.XtraScheduler.SchedulerControl schedulerControl;
		private DevExpress.XtraScheduler.SchedulerStorage calendarStorage;
		private DevExpress.XtraScheduler.DateNavigator dateNavigator;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraScheduler.UI.ViewNavigatorBackwardItem viewNavigatorBackwardItem1;
		private DevExpress.XtraScheduler.UI.ViewNavigatorForwardItem viewNavigatorForwardItem1;
		private DevExpress.XtraScheduler.UI.ViewNavigatorTodayItem viewNavigatorTodayItem1;
		private DevExpress.XtraScheduler.UI.ViewNavigatorZoomInItem viewNavigatorZoomInItem1;
		private DevExpress.XtraScheduler.UI.ViewNavigatorZoomOutItem viewNavigatorZoomOutItem1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Bar miscellaneousBar;
		private DevExpress.XtraBars.BarButtonItem barButtonItemPrint;
		private DevExpress.XtraBars.BarButtonItem barButtonItemHelp;
		private DevExpress.XtraTab.XtraTabControl tcSchedule;
		private DevExpress.XtraTab.XtraTabPage tpCalendar;
		private DevExpress.XtraTab.XtraTabPage tpResources;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraEditors.SimpleButton btnSync;
		private DevExpress.XtraEditors.SimpleButton btnManageCalendar;
		private DevExpress.XtraEditors.LookUpEdit lueCalendar;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SimpleButton btnManageResources;
		private DevExpress.XtraEditors.SimpleButton btnFilterResources;
		private System.ComponentModel.BackgroundWorker bwCalendar;
		private System.ComponentModel.BackgroundWorker bwResources;
		private DevExpress.XtraScheduler.SchedulerStorage resourcesStorage;
		private DevExpress.XtraEditors.RadioGroup rgCalendar;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.RadioGroup rgResources;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private CydeDor.UserControls.Administration.ResourcesUC resourcesFilterUC;
		private DevExpress.XtraEditors.SimpleButton btnSelectAllResources;
		private DevExpress.XtraEditors.SimpleButton btnUnselectAllResources;
		private DevExpress.XtraBars.BarButtonItem barButtonItemRefresh;
		private DevExpress.Utils.ToolTipController toolTipControllerCustom;
		private System.Windows.Forms.Panel panelListView;
		private System.Windows.Forms.Label labelToDate;
		private System.Windows.Forms.Label labelFromDate;
		private DevExpress.XtraEditors.DateEdit dateEditListViewTo;
		private DevExpress.XtraEditors.DateEdit dateEditListViewFrom;
		private DevExpress.XtraGrid.GridControl gridListView;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewCalendar;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewResources;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCalProcessed;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCalName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCalTimeStamp;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCalStartDateTime;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCalReturnDateTime;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCalStatus;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCalAutoReturn;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCalComment;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnCalFutureStatusSys;
		private DevExpress.XtraBars.PopupMenu popupMenuListView;
		private DevExpress.XtraBars.BarSubItem barSubItemChangeViewTo;
		private DevExpress.XtraBars.BarButtonItem barButtonItemNew;
		private DevExpress.XtraBars.BarButtonItem barButtonItemEdit;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDelete;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnResEventName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnResStartDate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnResEventSys;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnResEndDate;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnResCreatedBy;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnResStatus;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnResAutoReturn;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnResResources;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnResContacts;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnResEventDescription;
		private DevExpress.XtraBars.BarSubItem barSubItemContacts;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnResRecurrence;
		private DevExpress.XtraScheduler.UI.NewAppointmentItem newAppointmentItem1;
		private DevExpress.XtraScheduler.UI.NewRecurringAppointmentItem newRecurringAppointmentItem1;
		private DevExpress.XtraScheduler.UI.NavigatorBar navigatorBar1;
		private DevExpress.XtraScheduler.UI.NavigateViewBackwardItem navigateViewBackwardItem1;
		private DevExpress.XtraScheduler.UI.NavigateViewForwardItem navigateViewForwardItem1;
		private DevExpress.XtraScheduler.UI.GotoTodayItem gotoTodayItem1;
		private DevExpress.XtraScheduler.UI.ViewZoomInItem viewZoomInItem1;
		private DevExpress.XtraScheduler.UI.ViewZoomOutItem viewZoomOutItem1;
		private DevExpress.XtraScheduler.UI.ArrangeBar arrangeBar1;
		private DevExpress.XtraScheduler.UI.GroupByNoneItem groupByNoneItem1;
		private DevExpress.XtraScheduler.UI.GroupByDateItem groupByDateItem1;
		private DevExpress.XtraScheduler.UI.GroupByResourceItem groupByResourceItem1;
		private DevExpress.XtraScheduler.UI.SchedulerBarController schedulerBarController1;
		private DevExpress.XtraBars.BarButtonItem barButtonItemFullWeek1;
		private DevExpress.XtraBars.BarButtonItem barButtonItemAgenda1;
		private DevExpress.XtraBars.BarButtonItem barButtonItemList1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem3;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.BarButtonItem barButtonItemList;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDay;
		private DevExpress.XtraBars.BarButtonItem barButtonItemWorkWeek;
		private DevExpress.XtraBars.BarButtonItem barButtonItemWeek;
		private DevExpress.XtraBars.BarButtonItem barButtonItemFullWeek;
		private DevExpress.XtraBars.BarButtonItem barButtonItemTimeline;
		private DevExpress.XtraBars.BarButtonItem barButtonItemAgenda;
		private DevExpress.XtraBars.BarButtonItem barButtonItemMonth;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDay1;
		private DevExpress.XtraBars.BarButtonItem barButtonItemWorkWeek1;
		private DevExpress.XtraBars.BarButtonItem barButtonItemWeek1;
		private DevExpress.XtraBars.BarButtonItem barButtonItemMonth1;
		private DevExpress.XtraBars.BarButtonItem barButtonItemTimeline1;

		/// <summary>
		/// This is where we get our selected calendarheader.
		/// </summary>
		[Browsable(false)]
		public CalendarHeaderItem SelectedCalendarHeader
		{
			get { return selectedCalendarHeader; }
			protected set
			{
				// Assigning the same header does nothing.
				if (selectedCalendarHeader != value)
				{
					selectedCalendarHeader = value;
					// When another user's schedule is shown and the new header's key is -1, the
					// header is stored but the saved setting is left as it was.
					if (SelectedUser != null && selectedCalendarHeader != null && SelectedUser.UserSys != EIOBoardData.DABoard.CurrentUser.UserSys && selectedCalendarHeader.CalendarHeaderSys == -1)
					{
						return;
					}
					// A null header is stored without touching settings; otherwise a differing key
					// is written to DASettings.SelectedCalendar.
					if (selectedCalendarHeader != null && selectedCalendarHeader.CalendarHeaderSys != EIOBoardData.DASettings.SelectedCalendar)
					{
						EIOBoardData.DASettings.SelectedCalendar = selectedCalendarHeader.CalendarHeaderSys;
					}
				}
			}
		}
		protected bool IsListView
		{
			get { return isListView; }
			set
			{
				// Clearing and refreshing happen only on a real switch, not on repeated
				// assignments.
				if (isListView != value)
				{
					isListView = value;
					// Entering list view empties the appointments of both storages; leaving it
					// detaches the grid's data.
					if (value)
					{
						((PersistentObjectStorage<Appointment>)calendarStorage.Appointments).Clear();
						((PersistentObjectStorage<Appointment>)resourcesStorage.Appointments).Clear();
					}
					else
					{
						gridListView.DataSource = null;
					}
					// Both status maps are cleared in either direction, so stale entries don't
					// survive the switch.
					ClearMapListFSAppointments(calendarStatusItems, true);
					ClearMapListFSAppointments(resourcesStatusItems, true);
					HandleControls();
					// Refresh goes through PerformClick so the same handler as the toolbar button
					// runs; it is skipped until form loading has finished.
					if (isFormLoadFinished)
					{
						barButtonItemRefresh.PerformClick();
					}
				}
			}
		}
		/// <summary>
		/// Gantt, FullWeek and Agenda are mapped by name; every other value is cast by its number,
		/// so those members must share numeric values in both enums.
		/// </summary>
		private static ScheduleViewTypes ConvertToScheduleViewTypes(SchedulerViewType value)
		{
			switch (value)
			{
				case SchedulerViewType.Gantt:
					return ScheduleViewTypes.Gantt;
				case SchedulerViewType.FullWeek:
					return ScheduleViewTypes.FUllWeek;
				case SchedulerViewType.Agenda:
					return ScheduleViewTypes.Agenda;
			}
			return (ScheduleViewTypes)(int)value;
		}
		/// <summary>
		/// List has no scheduler counterpart and yields null; the remaining values other than the
		/// three named ones are cast by number.
		/// </summary>
		private static SchedulerViewType? ConvertToSchedulerViewType(ScheduleViewTypes value)
		{
			switch (value)
			{
				case ScheduleViewTypes.List:
					return null;
				case ScheduleViewTypes.Gantt:
					return SchedulerViewType.Gantt;
				case ScheduleViewTypes.FUllWeek:
					return SchedulerViewType.FullWeek;
				case ScheduleViewTypes.Agenda:
					return SchedulerViewType.Agenda;
			}
			return (SchedulerViewType?)value;
		}

		protected ScheduleViewTypes ActiveViewType
		{
			get
			{
				if (IsListView)
				{
					return ScheduleViewTypes.List;
				}
				return ConvertToScheduleViewTypes(schedulerControl.ActiveViewType);
			}
			set
			{
				if (value == ScheduleViewTypes.List)
				{
					IsListView = true;
				}
				else
				{
					IsListView = false;
					// IsListView is cleared first; if it changed, its setter runs HandleControls
					// and the refresh before the scheduler's view is switched on this line. List
					// never reaches this branch, so GetValueOrDefault does not meet the null from
					// List.
					schedulerControl.ActiveViewType = ConvertToSchedulerViewType(value).GetValueOrDefault();
				}
			}
		}

		public bool IsFilteringResources
		{
			get { return isFilteringResources; }
			set
			{
				// HandleControls runs only when the flag actually changes.
				if (this.isFilteringResources != value)
				{
					this.isFilteringResources = value;
					HandleControls();
				}
			}
		}

		public List<int> SelectedResourceList
		{
			get
			{
				// Once the filter control has loaded its resources its selection is the source;
				// before that the local list is returned.
				if (resourcesFilterUC != null && resourcesFilterUC.IsResourcesLoaded)
				{
					return resourcesFilterUC.SelectedResourceList;
				}
				if (selectedResourceList == null)
				{
					selectedResourceList = new List<int>();
				}
				return selectedResourceList;
			}
		}


		/// <summary>
		/// This is the user that the schedule is displaying.
		/// </summary>
		public UserInfo SelectedUser
		{
			get { return selectedUser; }
			set { selectedUser = value; }
		}

		/// <summary>
		/// This is where we set the mode of the schedule.
		/// </summary>
		public ScheduleMode ScheduleMode
		{
			get
			{
				return scheduleMode;
			}
			set
			{
				// Mode changes are ignored while this form's wait flag is set, so the mode cannot
				// switch in the middle of a load.
				if(UseWaitCursor)
				{
					return;
				}
				// The add-on license check for the requested mode runs before the equality test,
				// so it happens even when the mode stays the same.
				EIOBoardData.IsAddonLicensed(value == ScheduleMode.Calendar ? EBApplicationAddons.Calendar : EBApplicationAddons.Resources, false, true);
				if (scheduleMode != value)
				{
					scheduleMode = value;
					// Before the form is created only the field is stored.
					if (this.Created)
					{
						OnScheduleModeChanged();
					}
				}
			}
		}

		public bool UseWaitCursor
		{
			get
			{
				return localUseWaitCursor;
			}
			set
			{
				// OnWaitCursorChanged runs only on a real change.
				if (localUseWaitCursor != value)
				{
					localUseWaitCursor = value;
					OnWaitCursorChanged();
				}
			}
		}

		protected virtual void OnWaitCursorChanged()
		{
			// The first '[' in the title is the marker. Turning the flag on with no '[' appends "
			// [Loading]"; turning it off cuts the title from that '[' and trims it, e.g.
			// "Schedule" becomes "Schedule [Loading]" and then "Schedule" again. Any '[' already
			// in the title is treated as the marker too.
			int index = Text.IndexOf('[');
			if (index > -1 && !UseWaitCursor)
			{
				Text = Text.Remove(index).Trim();
			}
			else if (index < 0 && UseWaitCursor)
			{
				Text += " [Loading]";
			}
		}

		/// <summary>
		/// Apply the DevExpress Style recursively
		/// </summary>
		/// <param name="skin"></param>
		/// <param name="starterControl"></param>
		public static void ApplyStyleRec(LookAndFeelSkin skin, Control starterControl)
		{
			// Enum names use underscores where skin names have spaces, so DevExpress_Style becomes
			// "DevExpress Style" and Office_2010_Black becomes "Office 2010 Black".
			ApplyStyleRec(skin.ToString().Replace("_", " "), starterControl);
		}

		/// <summary>
		/// Apply the DevExpress Style recursively
		/// </summary>
		/// <param name="skinName"></param>
		/// <param name="starterControl"></param>
		public static void ApplyStyleRec(string skinName, Control starterControl)
		{
			// A null control ends that branch of the recursion.
			if (starterControl == null)
			{
				return;
			}
			else
			{
				if (starterControl is DevExpress.LookAndFeel.ISupportLookAndFeel)
				{
					DevExpress.LookAndFeel.ISupportLookAndFeel skinControl = (DevExpress.LookAndFeel.ISupportLookAndFeel)starterControl;
					// The skin is set only when it differs; UseDefaultLookAndFeel is turned off so
					// the control uses its own skin name rather than the application default.
					if (skinControl.LookAndFeel.SkinName != skinName)
					{
						skinControl.LookAndFeel.UseDefaultLookAndFeel = false;
						skinControl.LookAndFeel.SkinName = skinName;
					}
				}
				// Walks every child depth-first, so one call from the form reaches all nested
				// controls.
				foreach (Control c in starterControl.Controls)
				{
					ApplyStyleRec(skinName, c);
				}
			}
		}

		private void ApplyHoursOfOperation()
		{
			// Defaults kept when the lists are missing or no matching day or hours entry is found.
			TimeSpan workStart = new TimeSpan(9, 0, 0);
			TimeSpan workEnd = new TimeSpan(17, 0, 0);
			if (days != null && hoursOfOperations != null)
			{
				// The weekday of the selected schedule start date is compared case-insensitively
				// with DayLongName; the first matching day and its first hours entry win, and both
				// loops stop there.
				String fullDayName = EIOBoardData.DASettings.SelectedScheduleStartDate.DayOfWeek.ToString();
				foreach (Days d in days)
				{
					if (String.Compare(d.DayLongName, fullDayName, true) == 0)
					{
						foreach (HoursOfOperation h in hoursOfOperations)
						{
							if (h.DaySys == d.DaySys)
							{
								// Only hour, minute and second are taken from the stored times;
								// their date parts are dropped.
								workStart = new TimeSpan(h.StartTime.Hour, h.StartTime.Minute, h.StartTime.Second);
								workEnd = new TimeSpan(h.EndTime.Hour, h.EndTime.Minute, h.EndTime.Second);
								break;
							}
						}
						break;
					}
				}
			}
			// The views are touched only when the day view's current work time differs from the
			// computed one.
			if (schedulerControl.Views.DayView.WorkTime.Start != workStart || schedulerControl.Views.DayView.WorkTime.End != workEnd)
			{
				// An end before the start is read as running past midnight, e.g. 22:00 to 06:00
				// becomes 22:00 to 1.06:00 (30 hours).
				if(workEnd < workStart)
				{
					workEnd = workEnd.Add(new TimeSpan(1, 0, 0, 0));
				}
				// Widening to the full span first means each single-bound assignment below sets a
				// start no later than the current end and an end no earlier than the new start.
				// Day, work-week and timeline views always receive the same range.
				schedulerControl.Views.DayView.WorkTime.Start = schedulerControl.Views.WorkWeekView.WorkTime.Start = schedulerControl.Views.TimelineView.WorkTime.Start = TimeSpan.MinValue;
				schedulerControl.Views.DayView.WorkTime.End = schedulerControl.Views.WorkWeekView.WorkTime.End = schedulerControl.Views.TimelineView.WorkTime.End = TimeSpan.MaxValue;
				schedulerControl.Views.DayView.WorkTime.Start = schedulerControl.Views.WorkWeekView.WorkTime.Start = schedulerControl.Views.TimelineView.WorkTime.Start = workStart;
				schedulerControl.Views.DayView.WorkTime.End = schedulerControl.Views.WorkWeekView.WorkTime.End = schedulerControl.Views.TimelineView.WorkTime.End = workEnd;
			}
		}

		private void HandleControls()
		{
			UpdateFormTitle();
			// In list view the navigator items are disabled and detached from the scheduler.
			viewNavigatorBackwardItem1.Enabled = viewNavigatorForwardItem1.Enabled = viewNavigatorTodayItem1.Enabled = viewNavigatorZoomInItem1.Enabled = viewNavigatorZoomOutItem1.Enabled = !IsListView;
			viewNavigatorBackwardItem1.SchedulerControl = viewNavigatorForwardItem1.SchedulerControl = viewNavigatorTodayItem1.SchedulerControl = viewNavigatorZoomInItem1.SchedulerControl = viewNavigatorZoomOutItem1.SchedulerControl = IsListView ? null : schedulerControl;
			// Every view has two buttons kept in step; all are released first, then only the pair
			// for the active view is pressed. Gantt has no pair, so nothing stays pressed for it.
			barButtonItemDay.Down = barButtonItemDay1.Down = false;
			barButtonItemWorkWeek.Down = barButtonItemWorkWeek1.Down = false;
			barButtonItemWeek.Down = barButtonItemWeek1.Down = false;
			barButtonItemFullWeek.Down = barButtonItemFullWeek1.Down = false;
			barButtonItemMonth.Down = barButtonItemMonth1.Down = false;
			barButtonItemTimeline.Down = barButtonItemTimeline1.Down = false;
			barButtonItemAgenda.Down = barButtonItemAgenda1.Down = false;
			barButtonItemList.Down = barButtonItemList1.Down = false;
			switch (ActiveViewType)
			{
				case ScheduleViewTypes.Day:
					barButtonItemDay.Down = barButtonItemDay1.Down = true;
					break;
				case ScheduleViewTypes.Week:
					barButtonItemWeek.Down = barButtonItemWeek1.Down = true;
					break;
				case ScheduleViewTypes.Month:
					barButtonItemMonth.Down = barButtonItemMonth1.Down = true;
					break;
				case ScheduleViewTypes.WorkWeek:
					barButtonItemWorkWeek.Down = barButtonItemWorkWeek1.Down = true;
					break;
				case ScheduleViewTypes.Timeline:
					barButtonItemTimeline.Down = barButtonItemTimeline1.Down = true;
					break;
				case ScheduleViewTypes.List:
					barButtonItemList.Down = barButtonItemList1.Down = true;
					break;
				case ScheduleViewTypes.FUllWeek:
					barButtonItemFullWeek.Down = barButtonItemFullWeek1.Down = true;
					break;
				case ScheduleViewTypes.Agenda:
					barButtonItemAgenda.Down = barButtonItemAgenda1.Down = true;
					break;
			}
			// The whole form is re-skinned on each call: DevExpress Style for calendar mode,
			// Office 2010 Black for resources mode.
			if (this.ScheduleMode == ScheduleMode.Calendar)
			{
				ApplyStyleRec(LookAndFeelSkin.DevExpress_Style, this);
				dateNavigator.Enabled = true;
				dateNavigator.Visible = schedulerControl.Visible = !IsListView;
				panelListView.Visible = IsListView;
				viewNavigatorBackwardItem1.Enabled = viewNavigatorForwardItem1.Enabled = viewNavigatorTodayItem1.Enabled = viewNavigatorZoomInItem1.Enabled = viewNavigatorZoomOutItem1.Enabled = !IsListView;
				// The resource filter control is always hidden in calendar mode.
				resourcesFilterUC.Visible = false;
			}
			else
			{
				ApplyStyleRec(LookAndFeelSkin.Office_2010_Black, this);
				// In resources mode navigation is also disabled while resources are being
				// filtered.
				viewNavigatorBackwardItem1.Enabled = viewNavigatorForwardItem1.Enabled = viewNavigatorTodayItem1.Enabled = viewNavigatorZoomInItem1.Enabled = viewNavigatorZoomOutItem1.Enabled = !IsListView && !IsFilteringResources;
				if (IsFilteringResources)
				{
					schedulerControl.Visible = false;
					dateNavigator.Visible = true;
					panelListView.Visible = false;
					dateNavigator.Enabled = false;
					resourcesFilterUC.Visible = btnSelectAllResources.Visible = btnUnselectAllResources.Visible = true;
					btnFilterResources.Text = "Refresh Calendar";
					btnFilterResources.Image = Properties.ResourcesEx.RefreshAlt16;
					btnManageResources.Enabled = rgResources.Enabled = false;
				}
				else
				{
					dateNavigator.Enabled = true;
					dateNavigator.Visible = schedulerControl.Visible = !IsListView;
					panelListView.Visible = IsListView;
					resourcesFilterUC.Visible = btnSelectAllResources.Visible = btnUnselectAllResources.Visible = false;
					btnFilterResources.Text = "Filter Resources";
					btnFilterResources.Image = Properties.ResourcesEx.WorldAlt16;
					rgResources.Enabled = true;
					// Managing resources is enabled only when the current user passes the
					// ManageResources security check.
					btnManageResources.Enabled = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.ManageResources);
				}
			}
		}

		protected virtual void OnScheduleModeChanged()
		{
			if (this.ScheduleMode == ScheduleMode.Calendar)
			{
				// The tab follows the mode.
				tcSchedule.SelectedTabPage = tpCalendar;
			}
			else
			{
				tcSchedule.SelectedTabPage = tpResources;
			}
			this.Icon = Properties.ResourcesEx.CalendarTable;
			// Dates are updated before HandleControls and the reload, so both work from the new
			// range.
			UpdateStartAndEndDates();
			HandleControls();

			// Both background loaders are stopped before the storage is swapped and a fresh load
			// begins.
			StopCalendarAndResourcesLoaders();
			if (this.ScheduleMode == ScheduleMode.Calendar)
			{
				schedulerControl.Storage = calendarStorage;
				// The radio group's selected index is cast straight to SchedulerGroupType, so the
				// group's item order must follow that enum's values (None, Date, Resource).
				schedulerControl.GroupType = (SchedulerGroupType)rgCalendar.SelectedIndex;

				RefreshCalendar();
			}
			else
			{
				schedulerControl.Storage = resourcesStorage;
				// Same cast as for the calendar, using the resources mode's own grouping choice.
				schedulerControl.GroupType = (SchedulerGroupType)rgResources.SelectedIndex;

				RefreshResources();
			}
		}
	}
	#endregion
}
