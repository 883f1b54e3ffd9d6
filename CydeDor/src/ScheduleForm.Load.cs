/*
 * Sets up the scheduling window when it opens, reacts to appointment changes raised by
 * EIOBoardData, and opens one shared editor at a time for adding or editing a future status or a
 * resource event. The constructor subscribes to EIOBoardData.AppointmentsChanged and to the form's
 * own Disposed event, and the Disposed handler unsubscribes, disposes the entries of both status
 * maps and releases the cached lists. ScheduleForm_Load checks the login, lays out overlapping
 * controls, restores saved view settings and the resource selection, then calls
 * OnScheduleModeChanged and only after that hooks VisibleIntervalChanged. The scheduler's edit
 * request goes through schedulerControl_EditAppointmentFormShowing to AddEditFutureStatus, which
 * picks StatusForm or ResourceWizardForm by ScheduleMode. Switching tabs is what sets
 * ScheduleMode.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using CydeDor;
using static CydeDor.Sync.SyncController;
using CydeDor.UserControls.Administration;
using GlobalLibrary;
using HelperLibrary;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DA = CydeDor;

namespace CydeDor
{
    public partial class ScheduleForm : Form
    {
        ArrayList<int> activeStatusSys = new ArrayList<int>();
        /// <summary>
        /// Pairs each FutureStatusItem with an Appointment; on disposal both halves of every pair
        /// are disposed before the map is cleared, so entries here are owned by this form.
        /// </summary>
        MapArrayList<FutureStatusItem, Appointment> calendarStatusItems = new MapArrayList<FutureStatusItem, Appointment>();
        /// <summary>
        /// Same pairing as calendarStatusItems, kept separately and released the same way when the
        /// form is disposed.
        /// </summary>
        MapArrayList<FutureStatusItem, Appointment> resourcesStatusItems = new MapArrayList<FutureStatusItem, Appointment>();
        ArrayList<DA.UserInfo> users = new ArrayList<DA.UserInfo>();
        Object<bool> calendarLock = new Object<bool>();
        ArrayList<DA.BasicData.BDCustomColumns> customColumns = new ArrayList<DA.BasicData.BDCustomColumns>();
        ArrayList<DA.BasicData.BDFutureStatusColumnValues> futureStatusColumnValues = new ArrayList<DA.BasicData.BDFutureStatusColumnValues>();
        ArrayList<DA.BasicData.BDCustomColumnOptions> customColumnOptions = new ArrayList<DA.BasicData.BDCustomColumnOptions>();
        bool isFirstCalendarLoad = true;

        public ScheduleForm()
        {
            InitializeComponent();
            // AppointmentsChanged is a static event, so it keeps a reference to this form until
            // the Disposed handler removes the subscription again.
            this.Disposed += ScheduleForm_Disposed;
            EIOBoardData.AppointmentsChanged += EIOBoardData_AppointmentsChanged;
        }

        /// <summary>
        /// Releases everything the form holds once it is disposed; every step tolerates fields that
        /// are already null.
        /// </summary>
        private void ScheduleForm_Disposed(object sender, EventArgs e)
        {
            // Unsubscribing comes first so that a change raised during teardown cannot reach
            // RefreshCalendar while the lists below are being nulled.
            EIOBoardData.AppointmentsChanged -= EIOBoardData_AppointmentsChanged;
            // Passing true disposes every non-null key and value in each map, clears it and forces
            // a collection, before the map references themselves are dropped.
            ClearMapListFSAppointments(calendarStatusItems, true);
            ClearMapListFSAppointments(resourcesStatusItems, true);
            calendarStatusItems = null;
            resourcesStatusItems = null;
            selectedCalendarHeader = null;
            selectedUser = null;
            calendarLock = null;
            customColumns = null;
            customColumnOptions = null;
            // Each list is cleared before its field is nulled; the null checks let this handler
            // run even when a list was never created.
            if (calendarHeaders != null)
            {
                calendarHeaders.Clear();
                calendarHeaders = null;
            }
            if (activeStatusSys != null)
            {
                activeStatusSys.Clear();
                activeStatusSys = null;
            }
            if (hoursOfOperations != null)
            {
                hoursOfOperations.Clear();
                hoursOfOperations = null;
            }
            if (days != null)
            {
                days.Clear();
                days = null;
            }
            if (futureStatusColumnValues != null)
            {
                futureStatusColumnValues.Clear();
                futureStatusColumnValues = null;
            }
            if (selectedResourceList != null)
            {
                selectedResourceList.Clear();
                selectedResourceList = null;
            }
            if (users != null)
            {
                users.Clear();
                users = null;
            }
            // A full garbage collection is forced once all references above have been dropped.
            GC.Collect();
        }

        void EIOBoardData_AppointmentsChanged(object sender, EventArgs e)
        {
            try
            {
                // When raised on another thread, the handler re-posts itself with BeginInvoke; on
                // the UI thread InvokeRequired is false and the else branch runs. BeginInvoke
                // returns at once, so the raising thread does not wait for the refresh.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new EventHandler(EIOBoardData_AppointmentsChanged), this, e);
                }
                else
                {
                    // Only calendar mode refreshes here; in resource mode the notification is
                    // ignored.
                    if (this.ScheduleMode == ScheduleMode.Calendar)
                    {
                        RefreshCalendar();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of propagating back into the code that
                // raised the event.
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void ScheduleForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Without a login the form shows a message, closes and returns; the finally block
                // still sets isFormLoadFinished.
                if (! EIOBoardData.IsLoggedIn())
                {
                    AdvMessageBoxExt.Show("You must log on first.");
                    this.Close();
                    return;
                }

                // The resource filter takes the scheduler's exact bounds so it can occupy the same
                // area in its place.
                resourcesFilterUC.Location = schedulerControl.Location;
                resourcesFilterUC.Size = schedulerControl.Size;
                resourcesFilterUC.Text = "Select Resource(s)";

                // The list view panel starts at the date navigator, spans the whole tab control's
                // width and matches the scheduler's height.
                panelListView.Location = dateNavigator.Location;
                panelListView.Width = tcSchedule.Width;
                panelListView.Height = schedulerControl.Height;

                // The chained assignment gives every listed date column, for both display and
                // grouping, the single format string Global.DateTimeEBFormat.
                gridColumnResStartDate.DisplayFormat.FormatString = gridColumnResEndDate.DisplayFormat.FormatString = gridColumnResEndDate.GroupFormat.FormatString = gridColumnResStartDate.GroupFormat.FormatString = gridColumnCalReturnDateTime.DisplayFormat.FormatString = gridColumnCalStartDateTime.DisplayFormat.FormatString = gridColumnCalTimeStamp.DisplayFormat.FormatString = gridColumnCalReturnDateTime.GroupFormat.FormatString = gridColumnCalStartDateTime.GroupFormat.FormatString = gridColumnCalTimeStamp.GroupFormat.FormatString = GlobalLibrary.Global.DateTimeEBFormat;

                // The button caption is built from the sync provider's name, so a name of Mail
                // gives "Mail Sync".
                btnSync.Text = string.Format("{0} Sync", ISync.Name);
                btnSync.Image = ISync.Image16;

                // A user set before Load is kept, which allows viewing another user's calendar;
                // only when none is set does the current user become the selected one.
                if (selectedUser == null)
                {
                    selectedUser = DA.UserInfo.Create(EIOBoardData.DABoard.CurrentUser);
                }

                rgCalendar.EditValue = 0;
                rgResources.EditValue = 0;

                // Lacking the ResourceManager security right only disables the manage button; the
                // rest of the form still loads.
                if (!EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.ResourceManager))
                {
                    btnManageResources.Enabled = false;
                }

                if (EIOBoardData.DABoard.CurrentUser.ContactSys != this.SelectedUser.ContactSys && this.ScheduleMode == ScheduleMode.Resource)
                {
                    // Cannot open other users Resource Calendar
                    this.Close();
                }

                // Sync stays enabled only when future status is on, calendar sync is on, the shown
                // user is the current user and the sync provider is installed; any single failing
                // condition disables it.
                if (DA.DataAccess.DACompanySettings.Settings.FutureStatusDisabled
                    || DA.DataAccess.DACompanySettings.Settings.DisableCalendarSync
                    || this.SelectedUser.ContactSys != EIOBoardData.DABoard.CurrentUser.ContactSys
                    || !ISync.IsInstalled)
                {
                    btnSync.Enabled = false;
                }

                // Get the selected resource list from the database
                selectedResourceList = EIOBoardData.DASettings.GetSelectedCalendarResources();

                // Load resourcesFilterUC
                resourcesFilterUC.LoadCheckboxes(selectedResourceList);

                // With no saved selection every resource checkbox is checked; otherwise the saved
                // list is handed to the filter and the field is set to null.
                if (selectedResourceList == null || selectedResourceList.Count == 0)
                {
                    resourcesFilterUC.CheckAll();
                }
                else
                {
                    resourcesFilterUC.SelectedResourceList = selectedResourceList;
                    selectedResourceList = null;
                }

                // Deselect all
                dateNavigator.SelectedRanges.Clear();

                // List View

                dateEditListViewFrom.EditValue = listViewStart = DateTime.Today;
                // The list view ends at the last second of its final day: with AppointmentSyncDays
                // of 7 on 3 March, Today plus 8 days is 11 March 00:00, and minus one second gives
                // 10 March 23:59:59.
                dateEditListViewTo.EditValue = listViewEnd = DateTime.Today.AddDays(EIOBoardData.DASettings.AppointmentSyncDays + 1).AddSeconds(-1);

                // Select current date
                dateNavigator.SelectedRanges.Add(new DateRange(System.DateTime.Now));

                // Scheduler
                if (EIOBoardData.DASettings.SelectedScheduleViewType == ScheduleViewTypes.LocationTabView)
                {
                    // GoToDate
                    this.schedulerControl.GoToDate(System.DateTime.Now);
                    // The location tab view moves to today without naming a scheduler view type,
                    // while every other saved type first opens in Day view.
                    this.ActiveViewType = ScheduleViewTypes.LocationTabView;
                }
                else
                {
                    // GoToDate
                    this.schedulerControl.GoToDate(System.DateTime.Now, SchedulerViewType.Day);
                }

                // Time Scale
                this.schedulerControl.DayView.TimeScale = this.schedulerControl.WorkWeekView.TimeScale = EIOBoardData.DASettings.SelectedScheduleTimeScale;

                // Mode-dependent setup runs only after the date, view and time scale above are in
                // place.
                OnScheduleModeChanged();

                // The handler is attached after the initial GoToDate calls, so those first
                // navigations do not raise it.
                this.schedulerControl.VisibleIntervalChanged += schedulerControl_VisibleIntervalChanged;

                // BeginInvoke postpones maximizing until the message queue runs after Load has
                // returned.
                this.BeginInvoke((MethodInvoker)this.Maximize);

                // Saved view types other than Day and location tab are applied last;
                // GetValueOrDefault falls back to the enum's default if the conversion yields
                // null.
                if (EIOBoardData.DASettings.SelectedScheduleViewType != ScheduleViewTypes.Day && EIOBoardData.DASettings.SelectedScheduleViewType != ScheduleViewTypes.LocationTabView)
                {
                    this.schedulerControl.GoToDate(System.DateTime.Now, ConvertToSchedulerViewType(EIOBoardData.DASettings.SelectedScheduleViewType).GetValueOrDefault());
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
            finally
            {
                // The flag is set on every path, including the early close and any exception.
                isFormLoadFinished = true;
            }
            
        }

        /// <summary>
        /// Called through BeginInvoke from Load so the window maximizes once it is already shown.
        /// </summary>
        protected void Maximize()
        {
            this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// A null list is ignored. With dispose false the entries are only removed and stay alive
        /// for whoever else holds them; with dispose true each non-null key and value is disposed
        /// first and a collection is forced afterwards.
        /// </summary>
        protected void ClearMapListFSAppointments(MapArrayList<FutureStatusItem, Appointment> list, bool dispose)
        {
            if (list == null)
            {
                return;
            }

            if (dispose)
            {
                foreach (MapItem<FutureStatusItem, Appointment> item in list)
                {
                    if (item.Key != null)
                    {
                        item.Key.Dispose();
                    }
                    if (item.Value != null)
                    {
                        item.Value.Dispose();
                    }
                }
            }
            list.Clear();

            if (dispose)
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Resource mode always shows a fixed title; calendar mode appends the selected user's full
        /// name, for example "Workplace Calendar - " followed by that name, and shows the bare
        /// title when no user is set.
        /// </summary>
        protected virtual void UpdateFormTitle()
        {
            string formText;

            if (scheduleMode == ScheduleMode.Resource)
            {
                formText = "Workplace Resource Calendar";
            }
            else
            {
                formText = "Workplace Calendar";

                if (selectedUser != null)
                {
                    formText += " - " + selectedUser.GetFullName();
                }
            }

            this.Text = formText;
            OnWaitCursorChanged();
        }

        private void schedulerControl_EditAppointmentFormShowing(object sender, AppointmentFormEventArgs e)
        {
            try
            {
                // Marking the event handled stops the scheduler from opening its own appointment
                // form; this form's editors are used instead.
                e.Handled = true;

                string subject = null;
                // A null result means the appointment has no matching future status, which leads
                // AddEditFutureStatus down its add path.
                FutureStatusItem item = this.FindFutureStatusItem(e.Appointment);

                if (e.Appointment != null)
                {
                    subject = e.Appointment.Subject;

                    ArrayList<int> resourceIds = new ArrayList<int>();
                    // ResourceIds may hold plain ints or Resource objects; ints and Resources with
                    // an int Id are collected, and anything else is dropped.
                    foreach (object resourceId in e.Appointment.ResourceIds)
                    {
                        if (resourceId is int)
                        {
                            resourceIds.Add((int)resourceId);
                        }
                        else if (resourceId is Resource && ((Resource)resourceId).Id is int)
                        {
                            resourceIds.Add((int)((Resource)resourceId).Id);
                        }
                    }

                    // The subject goes by reference because the resource wizard sets it to empty
                    // when a new event is cancelled.
                    AddEditFutureStatus(item, ref subject, e.Appointment.Start, e.Appointment.End, resourceIds);

                    // The subject is written back only when it actually changed.
                    if (e.Appointment.Subject != subject)
                    {
                        e.Appointment.Subject = subject;
                    }
                }
                else
                {
                    // Without an appointment the overload opens the editor for a half-hour slot
                    // starting now.
                    AddEditFutureStatus(item);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// A null subject keeps the add path from prefilling the status form; the time range is now
        /// to now plus 30 minutes.
        /// </summary>
        private void AddEditFutureStatus(FutureStatusItem item)
        {
            string subject = null;
            AddEditFutureStatus(item, ref subject, DateTime.Now, DateTime.Now.AddMinutes(30), null);
        }

        /// <summary>
        /// Both branches follow one pattern around a static form: a leftover hidden form is
        /// disposed, a new one is created only when none is live, and otherwise the open form is
        /// brought to the front. Calendar mode uses StatusForm and resource mode uses
        /// ResourceWizardForm.
        /// </summary>
        private void AddEditFutureStatus(FutureStatusItem item, ref string subject, DateTime start, DateTime end, ArrayList<int> resourceIds)
        {
            if (this.ScheduleMode == ScheduleMode.Calendar)
            {
                // A form that still exists but is hidden is disposed so the next check creates a
                // fresh one.
                if (EIOBoardData.statusForm != null && ! EIOBoardData.statusForm.IsDisposed && ! EIOBoardData.statusForm.Visible)
                {
                    EIOBoardData.statusForm.Dispose();
                }

                if (EIOBoardData.statusForm == null || EIOBoardData.statusForm.IsDisposed)
                {
                    EIOBoardData.statusForm = new StatusForm();
                    EIOBoardData.statusForm.StatusFormMode = StatusFormMode.FutureStatus;
                    EIOBoardData.statusForm.EnableCalendar = false;

                    // Determine ADD or EDIT
                    if (item != null)
                    {
                        if (! CheckSecurity(ActionType.Edit, item))
                        {
                            return;
                        }

                        // The user is looked up by the item's ContactSys, and the selected user is
                        // used when no match is found.
                        DA.UserInfo user = DA.DataAccess.DAUser.CurrentObject.FindByContactSys(item != null ? item.ContactSys : this.SelectedUser.ContactSys);
                        if (user == null)
                        {
                            user = this.SelectedUser;
                        }

                        EIOBoardData.statusForm.Users.Add(user);
                        EIOBoardData.statusForm.SetNewValues(item.StatusSys, item.Comment, item.StartDate, item.DateReturning, item.ReturnStatusSys, null, null, null, null);
                        EIOBoardData.statusForm.FutureStatusSys = item.FutureStatusSys;
                        EIOBoardData.statusForm.SyncEntryID = item.OutlookEntryID;
                        EIOBoardData.statusForm.CompanyCalendar = item.CompanyCalendar;
                        EIOBoardData.statusForm.CurrentFutureStatus = item;
                        // The second call passes the return status only when AutoReturnStatus is
                        // set, and adds location and account.
                        EIOBoardData.statusForm.SetNewValues(item.StatusSys, item.Comment, item.StartDate, item.DateReturning, item.AutoReturnStatus ? item.ReturnStatusSys : (int?)null, item.LocationSys, item.AccountSys, null, null);
                    }
                    else
                    {
                        if (!this.CheckSecurity(ActionType.Add))
                        {
                            if (! EIOBoardData.statusForm.IsDisposed)
                            {
                                EIOBoardData.statusForm.Dispose();
                            }
                            return;
                        }

                        // Current statuses are reloaded so the status, return date and comment
                        // copied into SelectedUser below are up to date.
                        DA.DataAccess.DACurrentStatus.CurrentObject.Reload(EIOBoardData.DABoard);

                        EIOBoardData.statusForm.CurrentFutureStatus = item;
                        EIOBoardData.statusForm.Users.Add(this.SelectedUser);
                        DA.UserInfo user = DA.DataAccess.DAUser.CurrentObject.FindByContactSys(this.SelectedUser.ContactSys);

                        this.SelectedUser.StatusSys = user.StatusSys;
                        this.SelectedUser.Status = user.Status;
                        this.SelectedUser.DateReturning = user.DateReturning;
                        this.SelectedUser.OriginalComment = user.GetComment();

                        if (subject != null)
                        {
                            // The first argument gets the first resource id, or -1 when there is
                            // none; the appointment's subject and time range fill the rest.
                            EIOBoardData.statusForm.SetNewValues(resourceIds != null && resourceIds.Count > 0 ? resourceIds[0] : -1, subject, start, end, null, null, null, null, null);
                        }
                    }

                    // Only an OK result refreshes the calendar.
                    if (DialogResult.OK == EIOBoardData.statusForm.ShowDialog())
                    {
                        this.RefreshCalendar();
                    }
                    // A cancelled dialog is only hidden; left so, the editors that check only IsDisposed would open nothing.
                    if (! EIOBoardData.statusForm.IsDisposed)
                    {
                        EIOBoardData.statusForm.Dispose();
                    }
                }
                else
                {
                    // A form that is already open is brought forward and, if minimized, restored
                    // through ShowWindow.
                    EIOBoardData.statusForm.Activate();
                    if (EIOBoardData.statusForm.WindowState == FormWindowState.Minimized)
                    {
                        // Restore the form and activate it, if it is minimized
                        User32.ShowWindow(EIOBoardData.statusForm.Handle, User32.ShowWindowFlags.Restore);
                    }
                }
            }
            else
            {
                // Same reuse rule as for StatusForm: a hidden leftover wizard is disposed before
                // the check below.
                if (EventWizard.ResourceWizardForm.StaticForm != null && !EventWizard.ResourceWizardForm.StaticForm.IsDisposed && !EventWizard.ResourceWizardForm.StaticForm.Visible)
                {
                    EventWizard.ResourceWizardForm.StaticForm.Dispose();
                }

                if (EventWizard.ResourceWizardForm.StaticForm == null || EventWizard.ResourceWizardForm.StaticForm.IsDisposed)
                {
                    EventWizard.ResourceWizardForm.StaticForm = new EventWizard.ResourceWizardForm();
                    // BeginUpdate and EndUpdate bracket all property assignments for both the edit
                    // and the add branch.
                    EventWizard.ResourceWizardForm.StaticForm.BeginUpdate();

                    // Determine ADD or EDIT
                    if (item != null)
                    {
                        if (!CheckSecurity(ActionType.Edit, item))
                        {
                            return;
                        }

                        EventWizard.ResourceWizardForm.StaticForm.EventSys = item.EventSys;
                        EventWizard.ResourceWizardForm.StaticForm.stringEventName = item.EventName;
                        // The item keeps these flags as ints; only a value of 1 counts as true.
                        EventWizard.ResourceWizardForm.StaticForm.enumFutureStatus = item.MeOnly == 1 ? EventWizard.EnumFutureStatus.Me : EventWizard.EnumFutureStatus.ME_RESOURCES;
                        EventWizard.ResourceWizardForm.StaticForm.AllDay = item.AllDay == 1;
                        EventWizard.ResourceWizardForm.StaticForm.DateTimeStartDate = item.StartDateTime;
                        EventWizard.ResourceWizardForm.StaticForm.DateTimeStartTime = item.StartDateTime;
                        EventWizard.ResourceWizardForm.StaticForm.DateTimeEndDate = item.EndDateTime;
                        EventWizard.ResourceWizardForm.StaticForm.DateTimeEndTime = item.EndDateTime;
                        EventWizard.ResourceWizardForm.StaticForm.stringEventDescription = item.EventDescription;
                        EventWizard.ResourceWizardForm.StaticForm.boolAddFutureStatus = item.AddFutureStatus == 1;
                        EventWizard.ResourceWizardForm.StaticForm.boolAutoAccept = item.AutoAccept == 1;
                        EventWizard.ResourceWizardForm.StaticForm.boolExcludeMe = item.ExcludeMe == 1;
                        EventWizard.ResourceWizardForm.StaticForm.NoteMessage = item.FutureStatusMessage;
                        // The wizard receives these identifiers as strings.
                        EventWizard.ResourceWizardForm.StaticForm.futureStatusSys = item.FutureStatusSys.ToString();
                        EventWizard.ResourceWizardForm.StaticForm.returnStatusSys = item.ReturnStatusSys.ToString();
                        EventWizard.ResourceWizardForm.StaticForm.AccountSys = item.AccountSys.ToString();
                        EventWizard.ResourceWizardForm.StaticForm.LocationSys = item.LocationSys.ToString();
                        EventWizard.ResourceWizardForm.StaticForm.boolSkipToAdvanced = true;

                        // Selected resources and users are rebuilt from the item's name strings by
                        // GetResourcesSys and GetUserInfosSys.
                        EventWizard.ResourceWizardForm.StaticForm.selectedResources = new List<int>(GetResourcesSys(item.ResourceNameString));
                        EventWizard.ResourceWizardForm.StaticForm.selectedUsers = GetUserInfosSys(item.ContactNameString);

                        EventWizard.ResourceWizardForm.StaticForm.Recurrence = item.Recurrence;

                        // Only the recurrence settings are copied into a new FutureStatusItem for
                        // the wizard.
                        EventWizard.ResourceWizardForm.StaticForm.RecurringItem = new FutureStatusItem()
                        {
                            ScheduleDescription = item.ScheduleDescription,
                            RecurringTypeSys = item.RecurringTypeSys,
                            DailyFrequencyTypeSys = item.DailyFrequencyTypeSys,
                            DailyOccursEvery = item.DailyOccursEvery,
                            RecursEveryPeriod = item.RecursEveryPeriod,
                            SelectedDayCode = item.SelectedDayCode,
                            MonthlyDay = item.MonthlyDay,
                            MonthlyFrequencyTypeSys = item.MonthlyFrequencyTypeSys,
                            MonthlyWeekOrderSys = item.MonthlyWeekOrderSys,
                            OccurrenceDurationInSeconds = item.OccurrenceDurationInSeconds,
                            RunOnceLaunchDateTime = item.RunOnceLaunchDateTime,
                            DurationStartDate = item.DurationStartDate,
                            DurationEndDate = item.DurationEndDate,
                            DailyStartTime = item.DailyStartTime,
                            DailyEndTime = item.DailyEndTime,
                            DailyOccursOnceTime = item.DailyOccursOnceTime,
                        };
                    }
                    else
                    {
                        if (!CheckSecurity(ActionType.Add))
                        {
                            if (!EventWizard.ResourceWizardForm.StaticForm.IsDisposed)
                            {
                                EventWizard.ResourceWizardForm.StaticForm.Dispose();
                            }
                            return;
                        }

                        EventWizard.ResourceWizardForm.StaticForm.stringEventName = subject;
                        EventWizard.ResourceWizardForm.StaticForm.DateTimeStartDate = start;
                        EventWizard.ResourceWizardForm.StaticForm.DateTimeStartTime = start;
                        EventWizard.ResourceWizardForm.StaticForm.DateTimeEndDate = end;
                        EventWizard.ResourceWizardForm.StaticForm.DateTimeEndTime = end;
                        // Resources come from the appointment when it carries any; otherwise a
                        // single selected resource in the filter is preselected, and with several
                        // or none nothing is.
                        if (resourceIds != null && resourceIds.Count > 0)
                        {
                            EventWizard.ResourceWizardForm.StaticForm.selectedResources = resourceIds.ToList();
                        }
                        else if (SelectedResourceList != null && SelectedResourceList.Count == 1)
                        {
                            EventWizard.ResourceWizardForm.StaticForm.selectedResources = SelectedResourceList;
                        }
                    }

                    EventWizard.ResourceWizardForm.StaticForm.EndUpdate();

                    // After OK the filter checkboxes are reloaded before RefreshResources runs.
                    if (DialogResult.OK == EventWizard.ResourceWizardForm.StaticForm.ShowDialog())
                    {
                        resourcesFilterUC.LoadCheckboxes(SelectedResourceList);
                        this.RefreshResources();
                    }
                    else if (subject != null && item == null) // Empty the subject when they click cancel on the new event dialog
                    {
                        subject = string.Empty;
                    }

                    // The wizard is disposed after its dialog closes, whatever the result.
                    if (!EventWizard.ResourceWizardForm.StaticForm.IsDisposed)
                    {
                        EventWizard.ResourceWizardForm.StaticForm.Dispose();
                    }
                }
                else
                {
                    EventWizard.ResourceWizardForm.StaticForm.Activate();
                    if (EventWizard.ResourceWizardForm.StaticForm.WindowState == FormWindowState.Minimized)
                    {
                        // Restore the form and activate it, if it is minimized
                        User32.ShowWindow(EventWizard.ResourceWizardForm.StaticForm.Handle, User32.ShowWindowFlags.Restore);
                    }
                }
            }
        }

        private void tcSchedule_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            try
            {
                // The calendar page selects calendar mode and any other page selects resource
                // mode.
                if(e.Page == this.tpCalendar)
                {
                    this.ScheduleMode = ScheduleMode.Calendar;
                }
                else
                {
                    this.ScheduleMode = ScheduleMode.Resource;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
    }
}
