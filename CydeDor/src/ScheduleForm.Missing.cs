using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraScheduler;
using GlobalLibrary;
using HelperLibrary;
using CydeDor.BasicData;
using CydeDor.DataAccess;

namespace CydeDor
{
    /// <summary>
    /// The members of the schedule that its designer wires or its code calls and no part declared:
    /// the background loaders of the calendar (future statuses) and of the resource calendar
    /// (events), the view and date navigation handlers, finding the item behind an appointment,
    /// deleting future statuses and events, and the calendar, sync and grouping buttons.
    /// </summary>
    public partial class ScheduleForm : Form
    {
        /// <summary>
        /// What one run of a loader asks for and, once done, what it found.
        /// </summary>
        private class ScheduleLoad
        {
            public DateTime Start;
            public DateTime End;
            public List<int> ContactSys = new List<int>();
            public bool LoadCalendarHeaders;
            public ArrayList<CalendarHeaderItem> CalendarHeaders;
            public List<FutureStatusItem> Items = new List<FutureStatusItem>();
            public DataTable Table;
        }

        private DateTime scheduleStart = DateTime.Today;
        private DateTime scheduleEnd = DateTime.Today.AddDays(1).AddSeconds(-1);
        private bool reRunCalendar;
        private bool reRunResources;

        #region Loading
        /// <summary>
        /// Reloads the future statuses of the shown user (or of everyone on the selected calendar)
        /// for the shown dates. A request while a load runs restarts it once it ends.
        /// </summary>
        private void RefreshCalendar()
        {
            if (IsDisposed || !EIOBoardData.IsLoggedIn())
                return;
            if (bwCalendar.IsBusy)
            {
                reRunCalendar = true;
                bwCalendar.CancelAsync();
                return;
            }
            UpdateStartAndEndDates();
            ScheduleLoad load = NewLoad(IsListView ? listViewStart : scheduleStart, IsListView ? listViewEnd : scheduleEnd);
            load.LoadCalendarHeaders = isFirstCalendarLoad;
            UseWaitCursor = true;
            bwCalendar.RunWorkerAsync(load);
        }

        /// <summary>
        /// A load of start to end for the shown user (or everyone on the selected calendar).
        /// </summary>
        private ScheduleLoad NewLoad(DateTime start, DateTime end)
        {
            ScheduleLoad load = new ScheduleLoad();
            load.Start = start;
            load.End = end;
            if (selectedCalendarHeader != null && selectedCalendarHeader.Users != null)
            {
                foreach (UserInfo user in selectedCalendarHeader.Users)
                    load.ContactSys.Add(user.ContactSys);
            }
            else
            {
                load.ContactSys.Add(SelectedUser != null ? SelectedUser.ContactSys : EIOBoardData.DABoard.CurrentUser.ContactSys);
            }
            return load;
        }

        /// <summary>
        /// Reloads the organisation's events for the shown dates, kept to the selected resources.
        /// </summary>
        private void RefreshResources()
        {
            if (IsDisposed || !EIOBoardData.IsLoggedIn())
                return;
            if (bwResources.IsBusy)
            {
                reRunResources = true;
                bwResources.CancelAsync();
                return;
            }
            UpdateStartAndEndDates();
            ScheduleLoad load = new ScheduleLoad();
            load.Start = IsListView ? listViewStart : scheduleStart;
            load.End = IsListView ? listViewEnd : scheduleEnd;
            UseWaitCursor = true;
            bwResources.RunWorkerAsync(load);
        }

        private void bwCalendar_DoWork(object sender, DoWorkEventArgs e)
        {
            ScheduleLoad load = (ScheduleLoad)e.Argument;
            if (load.LoadCalendarHeaders)
            {
                load.CalendarHeaders = new ArrayList<CalendarHeaderItem>();
                // The user's own statuses come first, as the settings screen's "<My Calendar>" (-1).
                load.CalendarHeaders.Add(new CalendarHeaderItem(-1, "<My Calendar>", false));
                IEnumerable headers = CalendarHeaderItem.Create(EIOBoardData.DABoard.GetCalendarHeaders());
                if (headers != null)
                    foreach (CalendarHeaderItem header in headers)
                        load.CalendarHeaders.Add(header);
            }
            foreach (int contactSys in load.ContactSys)
            {
                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                DataSet ds = EIOBoardData.DABoard.GetFutureStatuses(contactSys, load.Start, load.End, null);
                AddItems(load, ds);
            }
            e.Result = load;
        }

        private void bwResources_DoWork(object sender, DoWorkEventArgs e)
        {
            ScheduleLoad load = (ScheduleLoad)e.Argument;
            DataSet ds = EIOBoardData.DABoard.GetEvents(EIOBoardData.DABoard.CurrentUser.OrganizationSys, load.Start, load.End);
            if (((BackgroundWorker)sender).CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            AddItems(load, ds);
            e.Result = load;
        }

        /// <summary>
        /// Adds the rows of ds to the load, as items and as the list view's table.
        /// </summary>
        private static void AddItems(ScheduleLoad load, DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0)
                return;
            IEnumerable items = FutureStatusItem.Create(ds);
            if (items != null)
                foreach (FutureStatusItem item in items)
                    load.Items.Add(item);
            if (load.Table == null)
                load.Table = ds.Tables[0].Copy();
            else
                load.Table.Merge(ds.Tables[0]);
        }

        private void bwCalendar_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (IsDisposed)
                    return;
                UseWaitCursor = false;
                if (reRunCalendar)
                {
                    reRunCalendar = false;
                    RefreshCalendar();
                    return;
                }
                if (e.Cancelled)
                    return;
                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                    return;
                }
                ScheduleLoad load = (ScheduleLoad)e.Result;
                if (load.CalendarHeaders != null)
                {
                    calendarHeaders = load.CalendarHeaders;
                    lueCalendar.Properties.DisplayMember = "CalendarName";
                    lueCalendar.Properties.ValueMember = "CalendarHeaderSys";
                    lueCalendar.Properties.DataSource = calendarHeaders;
                    lueCalendar.EditValue = calendarHeaders.Any(h => h.CalendarHeaderSys == EIOBoardData.DASettings.SelectedCalendar) ? EIOBoardData.DASettings.SelectedCalendar : -1;
                    isFirstCalendarLoad = false;
                }
                FillStatusResources();
                bool isGlobal = selectedCalendarHeader != null && selectedCalendarHeader.IsGlobalCalendar;
                ShowItems(load, calendarStorage, calendarStatusItems, gridViewCalendar, item => item.CreateFutureStatusAppointment(isGlobal, calendarStorage));
                ApplyHoursOfOperation();
                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void bwResources_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (IsDisposed)
                    return;
                UseWaitCursor = false;
                if (reRunResources)
                {
                    reRunResources = false;
                    RefreshResources();
                    return;
                }
                if (e.Cancelled)
                    return;
                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                    return;
                }
                ScheduleLoad load = (ScheduleLoad)e.Result;
                KeepSelectedResourcesEvents(load);
                FillResourceResources();
                ShowItems(load, resourcesStorage, resourcesStatusItems, gridViewResources, item => CreateEventAppointment(item, resourcesStorage));
                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Only the events of the selected resources are shown.
        /// </summary>
        private void KeepSelectedResourcesEvents(ScheduleLoad load)
        {
            List<int> selected = SelectedResourceList;
            load.Items.RemoveAll(item => selected.Count > 0 && !Array.Exists(GetResourcesSys(item.ResourceNameString), sys => selected.Contains(sys)));
        }

        /// <summary>
        /// An event's appointment, in the resources it books.
        /// </summary>
        private Appointment CreateEventAppointment(FutureStatusItem item, SchedulerStorage storage)
        {
            Appointment app = item.CreateEventAppointment(storage);
            foreach (int resourceSys in GetResourcesSys(item.ResourceNameString))
                app.ResourceIds.Add(resourceSys);
            return app;
        }

        /// <summary>
        /// The print asks for the days a page shows: their items are loaded as the shown ones are
        /// (the loader's work, run here for those days) and become the print's appointments.
        /// </summary>
        private void printStorage_FetchAppointments(object sender, FetchAppointmentsEventArgs e)
        {
            SchedulerStorage storage = (SchedulerStorage)sender;
            DoWorkEventArgs work = new DoWorkEventArgs(NewLoad(e.Interval.Start, e.Interval.End.AddSeconds(-1)));
            if (ScheduleMode == ScheduleMode.Calendar)
                bwCalendar_DoWork(new BackgroundWorker(), work);
            else
                bwResources_DoWork(new BackgroundWorker(), work);
            ScheduleLoad load = (ScheduleLoad)work.Result;
            if (ScheduleMode == ScheduleMode.Resource)
                KeepSelectedResourcesEvents(load);
            bool isGlobal = selectedCalendarHeader != null && selectedCalendarHeader.IsGlobalCalendar;
            storage.Appointments.Clear();
            foreach (FutureStatusItem item in load.Items)
                storage.Appointments.Add(ScheduleMode == ScheduleMode.Calendar ? item.CreateFutureStatusAppointment(isGlobal, storage) : CreateEventAppointment(item, storage));
        }

        /// <summary>
        /// Replaces the shown items: in the list view the table goes to the grid, otherwise each
        /// item becomes an appointment of storage. Every item is kept in map (the list view's
        /// without an appointment) so that FindFutureStatusItem finds it.
        /// </summary>
        private void ShowItems(ScheduleLoad load, SchedulerStorage storage, MapArrayList<FutureStatusItem, Appointment> map, DevExpress.XtraGrid.Views.Grid.GridView listView, Func<FutureStatusItem, Appointment> createAppointment)
        {
            calendarLock.Data = true;
            try
            {
                ClearMapListFSAppointments(map, true);
                ((PersistentObjectStorage<Appointment>)storage.Appointments).Clear();
                if (IsListView)
                {
                    gridListView.MainView = listView;
                    gridListView.DataSource = load.Table;
                }
                foreach (FutureStatusItem item in load.Items)
                {
                    Appointment app = IsListView ? null : createAppointment(item);
                    // The item is mapped before its appointment is stored, so the storage's
                    // inserting handlers see it as known.
                    map.Add(item, app);
                    if (app != null)
                        storage.Appointments.Add(app);
                }
            }
            finally
            {
                calendarLock.Data = false;
            }
        }

        /// <summary>
        /// The calendar groups by status: every status is a resource of the calendar storage.
        /// </summary>
        private void FillStatusResources()
        {
            if (calendarStorage.Resources.Count > 0)
                return;
            foreach (BDStatus status in DAStatus.FilterList())
            {
                Resource resource = calendarStorage.CreateResource(status.StatusSys, status.Status);
                resource.SetColor(status.ColorCode);
                calendarStorage.Resources.Add(resource);
            }
        }

        /// <summary>
        /// The resource calendar groups by resource.
        /// </summary>
        private void FillResourceResources()
        {
            if (resourcesStorage.Resources.Count > 0)
                return;
            foreach (BDResource item in DAResource.CurrentObject.List)
                resourcesStorage.Resources.Add(resourcesStorage.CreateResource(item.ResourceSys, item.ResourceName));
        }

        /// <summary>
        /// Stops both loaders (before the storages are switched or the form closes).
        /// </summary>
        private void StopCalendarAndResourcesLoaders()
        {
            reRunCalendar = reRunResources = false;
            if (bwCalendar.IsBusy)
                bwCalendar.CancelAsync();
            if (bwResources.IsBusy)
                bwResources.CancelAsync();
            UseWaitCursor = false;
        }

        /// <summary>
        /// Takes the shown dates from the date navigator (whole days) and the list view's dates
        /// from its two date boxes, and keeps the navigator's range in the settings.
        /// </summary>
        private void UpdateStartAndEndDates()
        {
            scheduleStart = dateNavigator.SelectionStart.Date;
            scheduleEnd = dateNavigator.SelectionEnd.Date.AddDays(1).AddSeconds(-1);
            if (dateEditListViewFrom.EditValue != null)
                listViewStart = dateEditListViewFrom.DateTime.Date;
            if (dateEditListViewTo.EditValue != null)
                listViewEnd = dateEditListViewTo.DateTime.Date.AddDays(1).AddSeconds(-1);
            if (EIOBoardData.DASettings != null)
            {
                EIOBoardData.DASettings.SelectedScheduleStartDate = scheduleStart;
                EIOBoardData.DASettings.SelectedScheduleEndDate = scheduleEnd;
            }
        }
        #endregion

        #region Finding items
        /// <summary>
        /// The item behind an appointment of either storage; null for a new appointment.
        /// </summary>
        private FutureStatusItem FindFutureStatusItem(Appointment appointment)
        {
            if (appointment == null)
                return null;
            foreach (MapArrayList<FutureStatusItem, Appointment> map in new[] { calendarStatusItems, resourcesStatusItems })
            {
                if (map == null)
                    continue;
                foreach (MapItem<FutureStatusItem, Appointment> item in map)
                {
                    if (item.Value == appointment)
                        return item.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// The shown item with this key: a future status (FutureStatusSys) in the calendar, an
        /// event (EventSys) in the resource calendar.
        /// </summary>
        private FutureStatusItem FindFutureStatusItem(int sys)
        {
            MapArrayList<FutureStatusItem, Appointment> map = ScheduleMode == ScheduleMode.Calendar ? calendarStatusItems : resourcesStatusItems;
            if (map == null)
                return null;
            foreach (MapItem<FutureStatusItem, Appointment> item in map)
            {
                if (ScheduleMode == ScheduleMode.Calendar ? item.Key.FutureStatusSys == sys : item.Key.EventSys == sys)
                    return item.Key;
            }
            return null;
        }

        /// <summary>
        /// The keys in a list of keys separated by ';' (or ','); other text is left out.
        /// </summary>
        private static int[] ParseSysList(string list)
        {
            List<int> result = new List<int>();
            if (!string.IsNullOrEmpty(list))
            {
                foreach (string part in list.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int sys;
                    if (int.TryParse(part.Trim(), out sys))
                        result.Add(sys);
                }
            }
            return result.ToArray();
        }

        private int[] GetResourcesSys(string resourceNameString)
        {
            return ParseSysList(resourceNameString);
        }

        private int[] GetContactsSys(string contactNameString)
        {
            return ParseSysList(contactNameString);
        }

        /// <summary>
        /// The users of the listed contacts, by ContactSys; contacts the board doesn't know are
        /// left out.
        /// </summary>
        private MapArrayList<int, UserInfo> GetUserInfosSys(string contactNameString)
        {
            MapArrayList<int, UserInfo> users = new MapArrayList<int, UserInfo>();
            foreach (int contactSys in ParseSysList(contactNameString))
            {
                UserInfo user = DAUser.CurrentObject.FindByContactSys(contactSys);
                if (user != null && users.BinarySearch(contactSys) < 0)
                    users.BinaryAdd(contactSys, user);
            }
            return users;
        }
        #endregion

        #region Deleting
        /// <summary>
        /// Deletes a future status (and its Outlook appointment) after the user confirmed it; cancel
        /// is set when nothing was deleted.
        /// </summary>
        private void DeleteCalendarFutureStatus(FutureStatusItem item, ref bool cancel)
        {
            if (item == null || !CheckSecurity(ActionType.Delete, item) ||
                MessageBox.Show(this, "Delete this status?", "Workplace", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                cancel = true;
                return;
            }
            if (!string.IsNullOrEmpty(item.OutlookEntryID) && EIOBoardData.CheckSyncInterface(false))
                CydeDor.Sync.SyncController.ISync.SyncAppointment(DateTime.Now, DateTime.Now, null, null, item.OutlookEntryID);

            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
            items.Add(new Item("FutureStatusSys", item.FutureStatusSys));
            EIOBoardData.DABoard.RemoveFutureStatus(items);
            RemoveFromMap(calendarStatusItems, item);
            DACurrentStatus.CurrentObject.Reload(EIOBoardData.DABoard);
        }

        /// <summary>
        /// Deletes a resource event after the user confirmed it; cancel is set when nothing was
        /// deleted.
        /// </summary>
        private void DeleteResourcesEvent(FutureStatusItem item, ref bool cancel)
        {
            if (item == null || !item.EventSys.HasValue || !CheckSecurity(ActionType.Delete, item) ||
                MessageBox.Show(this, item.Recurrence ? "Delete every occurrence of this event?" : "Delete this event?", "Workplace", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                cancel = true;
                return;
            }
            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("Action", (int)ActionType.Delete));
            items.Add(new Item("EventSys", item.EventSys));
            items.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
            items.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
            items.Add(new Item("ContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
            EIOBoardData.DABoard.InsertUpdateEvents(items);
            RemoveFromMap(resourcesStatusItems, item);
        }

        private static void RemoveFromMap(MapArrayList<FutureStatusItem, Appointment> map, FutureStatusItem item)
        {
            for (int i = map.Count - 1; i >= 0; i--)
            {
                if (map[i].Key == item)
                    map.RemoveAt(i);
            }
        }

        private void calendarStorage_AppointmentDeleting(object sender, PersistentObjectCancelEventArgs e)
        {
            try
            {
                if (calendarLock.Data)
                    return;
                bool cancel = e.Cancel;
                Appointment apt = e.Object as Appointment;
                if (apt == null)
                    return;
                DeleteCalendarFutureStatus(FindFutureStatusItem(apt), ref cancel);
                e.Cancel = cancel;
            }
            catch (Exception exc)
            {
                e.Cancel = true;
                AdvMessageBoxExt.Show(exc);
            }
        }
        #endregion

        #region Views and dates
        private void ShowView(ScheduleViewTypes view)
        {
            try
            {
                ActiveViewType = view;
                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void barButtonItemDay_ItemClick(object sender, ItemClickEventArgs e) { ShowView(ScheduleViewTypes.Day); }
        private void barButtonItemWorkWeek_ItemClick(object sender, ItemClickEventArgs e) { ShowView(ScheduleViewTypes.WorkWeek); }
        private void barButtonItemWeek_ItemClick(object sender, ItemClickEventArgs e) { ShowView(ScheduleViewTypes.Week); }
        private void barButtonItemFullWeek_CheckedChanged(object sender, ItemClickEventArgs e) { ShowView(ScheduleViewTypes.FUllWeek); }
        private void barButtonItemMonth_ItemClick(object sender, ItemClickEventArgs e) { ShowView(ScheduleViewTypes.Month); }
        private void barButtonItemTimeline_ItemClick(object sender, ItemClickEventArgs e) { ShowView(ScheduleViewTypes.Timeline); }
        private void barButtonItemAgenda_ItemClick(object sender, ItemClickEventArgs e) { ShowView(ScheduleViewTypes.Agenda); }
        private void barButtonItemList_ItemClick(object sender, ItemClickEventArgs e) { ShowView(ScheduleViewTypes.List); }

        /// <summary>
        /// Back, forward and today move the scheduler first; the reload is posted so it reads the
        /// new dates.
        /// </summary>
        private void ChangeDate_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                BeginInvoke(new EventHandler(dateNavigator_EditValueChanged), sender, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Other dates were chosen (navigator, list view dates, navigation): the items of the new
        /// dates are loaded, unless they are the ones already shown.
        /// </summary>
        private void dateNavigator_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!isFormLoadFinished || IsDisposed)
                    return;
                DateTime oldStart = scheduleStart, oldEnd = scheduleEnd, oldListStart = listViewStart, oldListEnd = listViewEnd;
                UpdateStartAndEndDates();
                bool changed = IsListView ? (listViewStart != oldListStart || listViewEnd != oldListEnd) : (scheduleStart != oldStart || scheduleEnd != oldEnd);
                if (!changed && sender != dateEditListViewFrom && sender != dateEditListViewTo)
                    return;
                if (ScheduleMode == ScheduleMode.Calendar)
                    RefreshCalendar();
                else
                    RefreshResources();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void schedulerControl_VisibleIntervalChanged(object sender, EventArgs e)
        {
            dateNavigator_EditValueChanged(sender, e);
        }

        private void rgCalendar_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The radio items are in the order of SchedulerGroupType (none, date, resource).
                if (ScheduleMode == ScheduleMode.Calendar)
                    schedulerControl.GroupType = (SchedulerGroupType)rgCalendar.SelectedIndex;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void rgResources_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ScheduleMode == ScheduleMode.Resource)
                    schedulerControl.GroupType = (SchedulerGroupType)rgResources.SelectedIndex;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        #endregion

        #region Calendar buttons
        /// <summary>
        /// Another calendar was chosen: "My" (or nothing) shows the user's own statuses, a calendar
        /// shows those of its people.
        /// </summary>
        private void lueCalendar_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                CalendarHeaderItem header = null;
                if (calendarHeaders != null && lueCalendar.EditValue is int)
                {
                    foreach (CalendarHeaderItem item in calendarHeaders)
                    {
                        if (item.CalendarHeaderSys == (int)lueCalendar.EditValue)
                            header = item;
                    }
                }
                SelectedCalendarHeader = header;
                if (isFormLoadFinished && ScheduleMode == ScheduleMode.Calendar)
                    RefreshCalendar();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Opens the calendar management; the calendars are read again afterwards.
        /// </summary>
        private void btnManageCalendar_Click(object sender, EventArgs e)
        {
            try
            {
                EIOBoardData.OpenCalendarManagementForm();
                isFirstCalendarLoad = true;
                RefreshCalendar();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Synchronises the calendar with Outlook (or GroupWise) through the sync screen.
        /// </summary>
        private void btnOutlookSync_Click(object sender, EventArgs e)
        {
            try
            {
                if (!EIOBoardData.CheckSyncInterface(true))
                    return;
                EIOBoardData.OpenSyncForm();
                RefreshCalendar();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        #endregion

        private void ScheduleForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopCalendarAndResourcesLoaders();
        }

        /// <summary>
        /// F5 reloads.
        /// </summary>
        private void ScheduleForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                barButtonItemRefresh.PerformClick();
                e.Handled = true;
            }
        }
    }
}
