/*
 * Saves user edits made in two DevExpress scheduler storages and handles the form's print and help
 * buttons. The calendar storage holds the selected user's future status records, and the resources
 * storage holds events that book resources and may recur. Each change or insert handler finds the
 * FutureStatusItem matched to the appointment and checks permissions. It then builds a list of
 * named Item values and sends it to EIOBoardData.DABoard, through SetFutureStatus or
 * InsertUpdateEvents, before copying the saved values back onto the cached item and the
 * appointment. If any storage handler throws, it cancels the storage operation through e.Cancel
 * and shows the exception, and the change and insert handlers reset isInplaceEditor in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraScheduler;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;

using GlobalLibrary;

using CydeDor.EventWizard;

using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using HelperLibrary;


namespace CydeDor
{
    public partial class ScheduleForm : Form
    {
        #region Events

        /// <summary>
        /// While calendarLock.Data is true, a change passes into the storage without a permission
        /// check, a save or a refresh. The isInplaceEditor flag is still cleared by the finally
        /// block.
        /// </summary>
        private void calendarStorage_AppointmentChanging(object sender, PersistentObjectCancelEventArgs e)
        {
            try
            {
                if (this.calendarLock.Data)
                {
                    return;
                }

                Appointment item = e.Object as Appointment;
                if (item == null)
                {
                    return;
                }

                // Only appointments matched to a FutureStatusItem are saved. Unmatched ones still
                // get the blank-subject default and a deferred refresh below.
                FutureStatusItem futureStatusItem = this.FindFutureStatusItem(item);
                if (futureStatusItem != null)
                {
                    if (!this.CheckSecurity(ActionType.Edit, futureStatusItem))
                    {
                        e.Cancel = true;
                        return;
                    }

                    ArrayList<Item> items = new ArrayList<Item>();
                    // The status starts as the item's current StatusSys and is replaced by the
                    // appointment's resource id when it is an int, or a Resource whose Id is an
                    // int. For example, dropping the appointment on the resource with Id 5 gives
                    // statusSys 5. Any other ResourceId keeps the old status.
                    int statusSys = futureStatusItem.StatusSys;
                    if (item.ResourceId != null)
                    {
                        if (item.ResourceId is int)
                        {
                            statusSys = (int)item.ResourceId;
                        }
                        else if (item.ResourceId is Resource && ((Resource)item.ResourceId).Id is int)
                        {
                            statusSys = (int)((Resource)item.ResourceId).Id;
                        }
                    }

                    // The values are sent as named pairs. ContactSys is the user whose calendar is
                    // shown, while UserSys is the logged-in user making the change.
                    items.Add(new Item("ContactSys", this.SelectedUser.ContactSys));
                    items.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
                    items.Add(new Item("StatusSys", statusSys));
                    items.Add(new Item("ReturningDate", item.End));
                    items.Add(new Item("ReturningTime", new EBTime(item.End)));
                    items.Add(new Item("Comment", futureStatusItem.GenerateFormatedStatusComment(item.Subject)));
                    // SessionSys comes from the first row of the session's first table when that
                    // table has a SessionSys column, and is sent as null otherwise. If the column
                    // exists, at least one row is needed, or the indexer throws and the catch
                    // cancels the edit.
                    items.Add(new Item("SessionSys", (EIOBoardData.DABoard.Session.Tables[0].Columns.IndexOf("SessionSys") >= 0 ? EIOBoardData.DABoard.Session.Tables[0].Rows[0]["SessionSys"] : null)));
                    // Ids of zero or below are sent as null rather than as numbers, for both
                    // LocationSys and AccountSys.
                    if (futureStatusItem.LocationSys > 0)
                    {
                        items.Add(new Item("LocationSys", futureStatusItem.LocationSys));
                    }
                    else
                    {
                        items.Add(new Item("LocationSys", null));
                    }

                    if (futureStatusItem.AccountSys > 0)
                    {
                        items.Add(new Item("AccountSys", futureStatusItem.AccountSys));
                    }
                    else
                    {
                        items.Add(new Item("AccountSys", null));
                    }

                    items.Add(new Item("FutureStatusSys", futureStatusItem.FutureStatusSys));
                    items.Add(new Item("StartDate", item.Start));
                    items.Add(new Item("CompanyCalendar", futureStatusItem.CompanyCalendar));
                    items.Add(new Item("FullUpdate", true));

                    // The external calendar entry is resynced only when the item already has an
                    // OutlookEntryID and the user is viewing their own calendar. If
                    // CheckSyncInterface(true) fails, the edit is cancelled before anything is
                    // saved.
                    if (!string.IsNullOrEmpty(futureStatusItem.OutlookEntryID) && EIOBoardData.DABoard.CurrentUser.ContactSys == this.SelectedUser.ContactSys)
                    {
                        if (!EIOBoardData.CheckSyncInterface(true))
                        {
                            e.Cancel = true;
                            return;
                        }

                        futureStatusItem.OutlookEntryID = CydeDor.Sync.SyncController.ISync.SyncAppointment(item.Start, item.End, futureStatusItem.Status, item.Subject, futureStatusItem.OutlookEntryID);
                    }
                    items.Add(new Item("OutlookEntryID", futureStatusItem.OutlookEntryID));
                    items.Add(new Item("HasHigherPrecedence", true));

                    // The auto-return fields are sent only when the company setting allows
                    // automatic updates. ReturnStatusSys is added only when AutoReturnStatus is
                    // set.
                    if (CydeDor.DataAccess.DACompanySettings.Settings.AllowAutoFutureStatusUpdate)
                    {
                        items.Add(new Item("AutoReturnStatus", futureStatusItem.AutoReturnStatus));
                        if (futureStatusItem.AutoReturnStatus)
                        {
                            items.Add(new Item("ReturnStatusSys", futureStatusItem.ReturnStatusSys));
                        }
                    }

                    // The save comes before the cached item is updated. If SetFutureStatus throws,
                    // the catch cancels the change and the cached FutureStatusItem keeps its old
                    // values.
                    EIOBoardData.DABoard.SetFutureStatus(items);

                    futureStatusItem.StartDate = item.Start;
                    futureStatusItem.DateReturning = item.End;
                    futureStatusItem.Comment = futureStatusItem.GenerateFormatedStatusComment(item.Subject);
                    futureStatusItem.StatusSys = statusSys;
                    futureStatusItem.HasHigherPrecedence = true;

                    // The status text is the caption of the calendar resource whose id matches
                    // statusSys. If no such resource exists, the previous Status text stays.
                    Resource tSelectedResource = this.calendarStorage.Resources.Items.GetResourceById(statusSys);
                    if (tSelectedResource != null)
                    {
                        futureStatusItem.Status = tSelectedResource.Caption;
                    }

                    // The description is rebuilt from the updated item. The argument is true when
                    // a calendar header other than -1 is selected.
                    item.Description = futureStatusItem.GetFutureStatusAppointmentDescription(this.SelectedCalendarHeader.CalendarHeaderSys != -1);
                }

                // cannot be empty string so defaulting to one blank space
                if (string.IsNullOrEmpty(item.Subject))
                {
                    item.Subject = " ";
                }

                // BeginInvoke posts the refresh to the message queue, so it runs after this
                // handler returns and the storage has applied the change. It is skipped once the
                // form is disposed.
                if (!IsDisposed)
                {
                    BeginInvoke((MethodInvoker)this.RefreshCalendar);
                }
            }
            catch (Exception exc)
            {
                // Any failure, whether sync, save or lookup, rejects the edit in the storage so
                // the appointment returns to its previous state.
                e.Cancel = true;
                AdvMessageBoxExt.Show(exc);
            }
            finally
            {
                this.isInplaceEditor = false;
            }
        }

        /// <summary>
        /// When calendarLock.Data is true, inserts pass unchecked. An appointment that already maps
        /// to a FutureStatusItem is also let through without a save.
        /// </summary>
        private void calendarStorage_AppointmentInserting(object sender, PersistentObjectCancelEventArgs e)
        {
            try
            {
                if (this.calendarLock.Data)
                {
                    return;
                }

                Appointment item = e.Object as Appointment;
                if (item == null)
                {
                    return;
                }

                FutureStatusItem futureStatusItem = this.FindFutureStatusItem(item);
                if (futureStatusItem != null)
                {
                    return;
                }

                // A new, empty item is created so the Add permission check has an object, and so
                // it can collect the values to save.
                futureStatusItem = new FutureStatusItem();
                if (!this.CheckSecurity(ActionType.Add, futureStatusItem))
                {
                    e.Cancel = true;
                    return;
                }

                futureStatusItem.ContactSys = this.SelectedUser.ContactSys;
                futureStatusItem.UserSys = EIOBoardData.DABoard.CurrentUser.UserSys;

                // The status comes from the appointment's resource id, either an int or a Resource
                // with an int Id. It falls back to the board's OutStatusSys.
                if (item.ResourceId != null && item.ResourceId is int)
                {
                    futureStatusItem.StatusSys = (int)item.ResourceId;
                }
                else if (item.ResourceId != null && item.ResourceId is Resource && ((Resource)item.ResourceId).Id is int)
                {
                    futureStatusItem.StatusSys = (int)((Resource)item.ResourceId).Id;
                }
                else
                {
                    futureStatusItem.StatusSys = EIOBoardData.DABoard.OutStatusSys;
                }

                // If StatusSys is not in the DAStatus list, the status text of OutStatusSys is
                // used, but StatusSys itself is left unchanged. For example, status 99 that is not
                // in the list keeps StatusSys 99 with the out status's text.
                futureStatusItem.Status = DAStatus.CurrentObject.ItemBySys(DAStatus.CurrentObject.IndexOf(futureStatusItem.StatusSys) >= 0 ? futureStatusItem.StatusSys : EIOBoardData.DABoard.OutStatusSys).Status;
                futureStatusItem.DateReturning = item.End;
                futureStatusItem.StartDate = item.Start;
                futureStatusItem.Comment = item.Subject;

                int index = DAStatus.CurrentObject.IndexOf(futureStatusItem.StatusSys);
                if (index >= 0)
                {
                    if (DAStatus.CurrentObject.List[index].RequireComment && string.IsNullOrEmpty(futureStatusItem.Comment))
                    {
                        AdvMessageBoxExt.Show("Comment is required for the new Future Status.");
                        e.Cancel = true;
                        return;
                    }
                }

                ArrayList<Item> items = new ArrayList<Item>();
                items.Add(new Item("ContactSys", futureStatusItem.ContactSys));
                items.Add(new Item("UserSys", futureStatusItem.UserSys));
                items.Add(new Item("StatusSys", futureStatusItem.StatusSys));
                items.Add(new Item("ReturningDate", futureStatusItem.DateReturning));
                items.Add(new Item("ReturningTime", new EBTime(futureStatusItem.DateReturning)));
                items.Add(new Item("Comment", futureStatusItem.Comment));
                items.Add(new Item("SessionSys", (EIOBoardData.DABoard.Session.Tables[0].Columns.IndexOf("SessionSys") >= 0 ? EIOBoardData.DABoard.Session.Tables[0].Rows[0]["SessionSys"] : null)));
                items.Add(new Item("StartDate", futureStatusItem.StartDate));
                items.Add(new Item("CompanyCalendar", futureStatusItem.CompanyCalendar));
                items.Add(new Item("HasHigherPrecedence", true));

                // A new future status is pushed to the external calendar only when the
                // AddFutureStatusToCalendarSync setting is on and the user is viewing their own
                // calendar. Only then is OutlookEntryID sent.
                if (EIOBoardData.DASettings.AddFutureStatusToCalendarSync && EIOBoardData.DABoard.CurrentUser.ContactSys == this.SelectedUser.ContactSys)
                {
                    if (!EIOBoardData.CheckSyncInterface(true))
                    {
                        e.Cancel = true;
                        return;
                    }

                    futureStatusItem.OutlookEntryID = CydeDor.Sync.SyncController.ISync.SyncAppointment(futureStatusItem.StartDate, futureStatusItem.DateReturning, futureStatusItem.Status, futureStatusItem.Comment, futureStatusItem.OutlookEntryID);
                    items.Add(new Item("OutlookEntryID", futureStatusItem.OutlookEntryID));
                }

                // The reply's first table holds, in its first row, the FutureStatusSys assigned to
                // the new record. A missing row throws, and the catch cancels the insert.
                DataSet reply = EIOBoardData.DABoard.SetFutureStatus(items);

                futureStatusItem.FutureStatusSys = Convert.ToInt32(reply.Tables[0].Rows[0]["FutureStatusSys"]);
                // The appointment's ResourceId is replaced by a Resource built from the status id
                // and text, so the insert is placed under that status.
                item.ResourceId = calendarStorage.CreateResource(futureStatusItem.StatusSys, futureStatusItem.Status);

                // cannot be empty string so defaulting to one blank space
                if (string.IsNullOrEmpty(item.Subject))
                {
                    item.Subject = " ";
                }

                // Here the refresh runs at once, unlike the deferred refresh in the change
                // handler.
                this.RefreshCalendar();
            }
            catch (Exception exc)
            {
                e.Cancel = true;
                AdvMessageBoxExt.Show(exc);
            }
            finally
            {
                this.isInplaceEditor = false;
            }
        }

        /// <summary>
        /// Saves edits to resource events, such as drags or resizes in the resources view.
        /// Permission and a non-empty name come first, then a resource conflict check, then
        /// InsertUpdateEvents, then the cache update.
        /// </summary>
        private void resourcesStorage_AppointmentChanging(object sender, PersistentObjectCancelEventArgs e)
        {
            try
            {
                Appointment item = e.Object as Appointment;
                if (item == null)
                {
                    return;
                }

                FutureStatusItem evInfo = this.FindFutureStatusItem(item);
                if (evInfo != null)
                {
                    if (!this.CheckSecurity(ActionType.Edit, evInfo))
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (string.IsNullOrEmpty(item.Subject))
                    {
                        AdvMessageBoxExt.Show("The Name of the event is required.");
                        e.Cancel = true;
                        return;
                    }

                    // The conflict check uses the event's stored resource names, not the
                    // appointment's current ResourceIds. The Recurrence flag is passed as the
                    // excludeMe argument.
                    int? eventSys = evInfo.EventSys;
                    DateTime start = item.Start;
                    DateTime end = item.End;
                    int[] resourcesSys = GetResourcesSys(evInfo.ResourceNameString);
                    bool excludeMe = evInfo.Recurrence;

                    // for recurring updates
                    FutureStatusItem tempItem = new FutureStatusItem()
                    {
                        ScheduleDescription = evInfo.ScheduleDescription,
                        RecurringTypeSys = evInfo.RecurringTypeSys,
                        DailyFrequencyTypeSys = evInfo.DailyFrequencyTypeSys,
                        DailyOccursEvery = evInfo.DailyOccursEvery,
                        RecursEveryPeriod = evInfo.RecursEveryPeriod,
                        SelectedDayCode = evInfo.SelectedDayCode,
                        MonthlyDay = evInfo.MonthlyDay,
                        MonthlyFrequencyTypeSys = evInfo.MonthlyFrequencyTypeSys,
                        MonthlyWeekOrderSys = evInfo.MonthlyWeekOrderSys,
                    };
                    // tempItem carries the event's recurrence settings with the new duration. For
                    // example, 09:00 to 10:30 gives 5400 seconds. The cast drops any fractional
                    // seconds.
                    tempItem.OccurrenceDurationInSeconds = (int)item.End.Subtract(item.Start).TotalSeconds;
                    tempItem.RunOnceLaunchDateTime = evInfo.RunOnceLaunchDateTime;
                    tempItem.DurationStartDate = evInfo.DurationStartDate;
                    tempItem.DurationEndDate = evInfo.DurationEndDate;

                    tempItem.DailyStartTime = evInfo.DailyStartTime;
                    tempItem.DailyEndTime = evInfo.DailyEndTime;
                    // The daily occurs-once time takes the new start, so the check tests the moved
                    // time of day.
                    tempItem.DailyOccursOnceTime = item.Start;

                    // The check returns the names of resources that clash. Both null and an empty
                    // list mean no conflict.
                    List<string> resourceConflictNames = ResourceWizardForm.CheckResourceAvailability(eventSys, start, end, resourcesSys, excludeMe, tempItem);

                    if (resourceConflictNames != null && resourceConflictNames.Count > 0)
                    {
                        // The placeholder {1} is used twice, so more than one conflict makes both
                        // "conflict" and "resource" plural. Answering No cancels the edit, while
                        // Yes saves despite the clash.
                        if (MessageBox.Show(string.Format("Event '{0}' has conflict{1} with the following resource{1}: {2}{3}Are you sure you want to proceed?"
                                           , item.Subject
                                           , resourceConflictNames.Count > 1 ? "s" : string.Empty
                                           , DABoard.List2String(resourceConflictNames, ", ")
                                           , Environment.NewLine)
                                           , "Resource Scheduling Conflict"
                                           , MessageBoxButtons.YesNo
                                           , MessageBoxIcon.Question) == DialogResult.No)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }

                    ArrayList<Item> items = new ArrayList<Item>();
                    ArrayList<int> selectedResources = new ArrayList<int>();
                    ArrayList<string> selectedResourcesWithName = new ArrayList<string>();
                    int resourceIndex;

                    // The saved resource list comes from the appointment's ResourceIds. Entries
                    // that are ints or Resources with int Ids are kept, other entries are ignored,
                    // and a null collection leaves the list empty.
                    if (item.ResourceIds != null)
                    {
                        foreach (object current in item.ResourceIds)
                        {
                            if (current is int)
                            {
                                selectedResources.Add((int)current);
                            }
                            else if (current is Resource && ((Resource)current).Id is int)
                            {
                                selectedResources.Add((int)((Resource)current).Id);
                            }
                        }
                    }

                    items.Add(new Item("Action", 2));
                    items.Add(new Item("EventSys", evInfo.EventSys));
                    items.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
                    items.Add(new Item("EventName", item.Subject));
                    items.Add(new Item("EventDescription", evInfo.EventDescription));
                    items.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
                    items.Add(new Item("ContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
                    items.Add(new Item("AllDay", evInfo.AllDay));
                    items.Add(new Item("ExcludeMe", evInfo.ExcludeMe));
                    items.Add(new Item("AddFutureStatus", evInfo.AddFutureStatus));
                    items.Add(new Item("MeOnly", evInfo.MeOnly));
                    items.Add(new Item("FutureStatus", evInfo.FutureStatus));
                    items.Add(new Item("AutoReturnStatus", evInfo.AutoReturnStatus));
                    items.Add(new Item("FutureStatusMessage", evInfo.FutureStatusMessage));
                    items.Add(new Item("PrivateNote", evInfo.PrivateNote));
                    items.Add(new Item("EmailNote", evInfo.EmailNote));
                    items.Add(new Item("AutoAccept", evInfo.AutoAccept));
                    // Resource ids and contact ids are joined with ";" into single strings.
                    // Contact ids are resolved from the event's stored contact names.
                    items.Add(new Item("ResourceSysString", DABoard.List2String(selectedResources.ToArray(), ";")));
                    items.Add(new Item("ContactSysString", DABoard.List2String(GetContactsSys(evInfo.ContactNameString), ";")));
                    // For a recurring event, StartDateTime and EndDateTime are the series'
                    // duration dates, not the dragged times. Only the occurs-once time and the
                    // occurrence length take new values, and they are written into evInfo before
                    // the save.
                    if (evInfo.Recurrence)
                    {
                        items.Add(new Item("StartDateTime", evInfo.DurationStartDate));
                        items.Add(new Item("EndDateTime", evInfo.DurationEndDate));
                        items.Add(new Item("Recurrence", evInfo.Recurrence));
                        items.Add(new Item("RecurringTypeSys", evInfo.RecurringTypeSys));
                        items.Add(new Item("RunOnceLaunchDateTime", evInfo.RunOnceLaunchDateTime));
                        items.Add(new Item("DailyFrequencyTypeSys", evInfo.DailyFrequencyTypeSys));
                        items.Add(new Item("DurationStartDate", evInfo.DurationStartDate));
                        items.Add(new Item("DurationEndDate", evInfo.DurationEndDate));
                        items.Add(new Item("DailyStartTime", evInfo.DailyStartTime));
                        items.Add(new Item("DailyEndTime", evInfo.DailyEndTime));
                        evInfo.DailyOccursOnceTime = item.Start;
                        items.Add(new Item("DailyOccursOnceTime", evInfo.DailyOccursOnceTime));
                        items.Add(new Item("DailyOccursEvery", evInfo.DailyOccursEvery));
                        items.Add(new Item("RecursEveryPeriod", evInfo.RecursEveryPeriod));
                        items.Add(new Item("SelectedDayCode", evInfo.SelectedDayCode));
                        items.Add(new Item("MonthlyDay", evInfo.MonthlyDay));
                        items.Add(new Item("MonthlyFrequencyTypeSys", evInfo.MonthlyFrequencyTypeSys));
                        items.Add(new Item("MonthlyWeekOrderSys", evInfo.MonthlyWeekOrderSys));
                        evInfo.OccurrenceDurationInSeconds = (int)item.End.Subtract(item.Start).TotalSeconds;
                        items.Add(new Item("OccurrenceDurationInSeconds", evInfo.OccurrenceDurationInSeconds));
                        // The schedule summary is regenerated from evInfo after the new time and
                        // duration are set.
                        items.Add(new Item("ScheduleDescription", evInfo.GenerateScheduleSummary()));
                    }
                    else
                    {
                        // A single event is saved with the appointment's own new start and end.
                        items.Add(new Item("StartDateTime", item.Start));
                        items.Add(new Item("EndDateTime", item.End));
                        items.Add(new Item("Recurrence", evInfo.Recurrence));
                    }

                    // Nothing cached is changed before this call. If it throws, the catch cancels
                    // the edit and evInfo keeps its old times, except the recurrence fields
                    // already assigned above.
                    EIOBoardData.DABoard.InsertUpdateEvents(items);

                    // For a single event, the cached times, name, resource names and description
                    // are updated in place. For a recurring event, the whole resources view is
                    // reloaded instead.
                    if (!evInfo.Recurrence)
                    {
                        evInfo.StartDateTime = evInfo.StartDate = item.Start;
                        evInfo.EndDateTime = evInfo.DateReturning = item.End;
                        evInfo.EventName = item.Subject;

                        foreach (int current in selectedResources)
                        {
                            // Each selected id is looked up with BinarySearch in the filter
                            // control's id/name list. Ids it does not find, which give a negative
                            // index, are left out of the stored names.
                            resourceIndex = this.resourcesFilterUC.SelectedResourceListWithName.BinarySearch(current);
                            if (resourceIndex >= 0)
                            {
                                selectedResourcesWithName.Add(this.resourcesFilterUC.SelectedResourceListWithName[resourceIndex].Value);
                            }
                        }

                        evInfo.ResourceNameString = selectedResourcesWithName.ToArray();
                        item.Description = evInfo.GetEventAppointmentDescription();
                    }
                    else
                    {
                        this.RefreshResources();
                    }
                }
            }
            catch (Exception exc)
            {
                e.Cancel = true;

                // An SqlException nested anywhere in the exception is looked for first, then a
                // SoapException. The first one found supplies the message shown, wrapped with the
                // original exception. Otherwise the whole exception is shown.
                Exception ex = PException.GetFirstOccurenceOfException<System.Data.SqlClient.SqlException>(exc);
                if (ex == null)
                {
                    ex = PException.GetFirstOccurenceOfException<System.Web.Services.Protocols.SoapException>(exc);
                }

                if (ex != null)
                {
                    AdvMessageBoxExt.Show(new PException(ex.Message, exc));
                }
                else
                {
                    AdvMessageBoxExt.Show(exc);
                }
            }
            finally
            {
                this.isInplaceEditor = false;
            }
        }

        /// <summary>
        /// DeleteResourcesEvent decides whether the deletion goes ahead. It gets e.Cancel's current
        /// value by reference, and its result is copied back, even when no FutureStatusItem matches
        /// the appointment.
        /// </summary>
        private void resourcesStorage_AppointmentDeleting(object sender, PersistentObjectCancelEventArgs e)
        {
            try
            {
                bool cancel = e.Cancel;
                Appointment apt = e.Object as Appointment;
                if (apt == null)
                {
                    return;
                }

                FutureStatusItem futureStatusItem = FindFutureStatusItem(apt);

                this.DeleteResourcesEvent(futureStatusItem, ref cancel);

                e.Cancel = cancel;
                // Deleting a recurring event reloads the resources view. Unlike the other storage
                // handlers, this one does not reset isInplaceEditor.
                if (!cancel && futureStatusItem != null && futureStatusItem.Recurrence)
                {
                    this.RefreshResources();
                }
            }
            catch (Exception exc)
            {
                e.Cancel = true;
                AdvMessageBoxExt.Show(exc);
            }
        }

        /// <summary>
        /// Only new appointments are handled; those already matched to an item pass through. A new
        /// event needs the Add permission and a non-empty name before the edit form handler is
        /// called.
        /// </summary>
        private void resourcesStorage_AppointmentInserting(object sender, PersistentObjectCancelEventArgs e)
        {
            try
            {
                Appointment item = e.Object as Appointment;
                if (item == null)
                {
                    return;
                }

                FutureStatusItem evInfo = this.FindFutureStatusItem(item);
                if (evInfo != null)
                {
                    return;
                }

                evInfo = new FutureStatusItem();
                if (!this.CheckSecurity(ActionType.Add, evInfo))
                {
                    e.Cancel = true;
                    return;
                }

                if (string.IsNullOrEmpty(item.Subject))
                {
                    AdvMessageBoxExt.Show("The Name of the event is required.");
                    e.Cancel = true;
                    return;
                }

                // The edit appointment form handler is called directly with the new appointment.
                // The insert is kept only if the subject is still non-empty when that call
                // returns.
                this.schedulerControl_EditAppointmentFormShowing(sender, new AppointmentFormEventArgs(item));
                if (string.IsNullOrEmpty(item.Subject))
                {
                    e.Cancel = true;
                }
            }
            catch (Exception exc)
            {
                e.Cancel = true;
                AdvMessageBoxExt.Show(exc);
            }
            finally
            {
                this.isInplaceEditor = false;
            }
        }

        /// <summary>
        /// In list view, the grid is printed through a print preview. In the scheduler views,
        /// copies of the active storage's data go to a ScheduleReportForm.
        /// </summary>
        private void barButtonItemPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (IsListView)
                {
                    DevExpress.XtraPrinting.PrintableComponentLink linkToPrinting1 = new DevExpress.XtraPrinting.PrintableComponentLink(new PrintingSystem());
                    linkToPrinting1.Component = this.gridListView;
                    linkToPrinting1.Landscape = true;

                    PageHeaderFooter phf = linkToPrinting1.PageHeaderFooter as PageHeaderFooter;
                    // Each header and footer takes three strings for the left, centre and right
                    // slots. The print date goes on the right of the header and the page count in
                    // the centre of the footer. The bracketed tokens are filled in when printing.
                    phf.Header.Content.AddRange(new string[] { string.Empty, string.Empty, "Printed Date: [Date Printed] [Time Printed]" });
                    phf.Footer.Content.AddRange(new string[] { string.Empty, "[Page # of Pages #]", string.Empty });
                    // Outside calendar mode, the word "Resources " is added to the title. The
                    // range uses the list view's start and end dates.
                    linkToPrinting1.RtfReportHeader = string.Format("Workplace {0}Calendar List View from {1} to {2}", this.ScheduleMode == ScheduleMode.Calendar ? string.Empty : "Resources ", listViewStart.ToShortDateString(), listViewEnd.ToShortDateString());
                    linkToPrinting1.ShowPreviewDialog();
                }
                else
                {
                    // Both arrays stay null when the storage has no appointments or resources, or
                    // when the mode is neither Calendar nor Resource.
                    DevExpress.XtraScheduler.Appointment[] appts = null;
                    DevExpress.XtraScheduler.Resource[] resources = null;

                    ScheduleReportForm frmDateSelect;
                    SchedulerStorage schedulerStorage = null;
                    this.UpdateStartAndEndDates();

                    // The day view's current time scale is saved in the settings before the report
                    // is built.
                    EIOBoardData.DASettings.SelectedScheduleTimeScale = this.schedulerControl.DayView.TimeScale;

                    if (this.ScheduleMode == ScheduleMode.Calendar)
                    {
                        schedulerStorage = this.calendarStorage;
                    }
                    else if (this.ScheduleMode == ScheduleMode.Resource)
                    {
                        schedulerStorage = this.resourcesStorage;
                    }

                    if (schedulerStorage != null)
                    {
                        int i;
                        if (schedulerStorage.Appointments.Count > 0)
                        {
                            appts = new DevExpress.XtraScheduler.Appointment[schedulerStorage.Appointments.Items.Count];
                            i = 0;
                            foreach (Appointment current in schedulerStorage.Appointments.Items)
                            {
                                // Copies of the appointments are handed to the report, so its
                                // changes do not reach the live storage.
                                appts[i] = current.Copy();
                                i++;
                            }
                        }

                        if (schedulerStorage.Resources.Count > 0)
                        {
                            resources = new DevExpress.XtraScheduler.Resource[schedulerStorage.Resources.Items.Count];
                            i = 0;
                            foreach (Resource current in schedulerStorage.Resources.Items)
                            {
                                // Each resource is rebuilt with the same id and caption, then
                                // given the original's colour and image.
                                resources[i] = schedulerStorage.CreateResource(current.Id, current.Caption);
                                resources[i].SetColor(current.GetColor());
                                resources[i].SetImage(current.GetImage());
                                i++;
                            }
                        }
                    }

                    frmDateSelect = new ScheduleReportForm();
                    frmDateSelect.ScheduleMode = this.ScheduleMode;
                    frmDateSelect.SelectedUser = this.SelectedUser;
                    frmDateSelect.ActiveViewType = this.schedulerControl.ActiveViewType;

                    // Both branches pass the same range: the navigator selection, extended by one
                    // day at the end. For example, selecting Monday to Wednesday gives Monday to
                    // Thursday.
                    if (this.schedulerControl.ActiveViewType == SchedulerViewType.Day)
                    {
                        frmDateSelect.SetPreferedDate(this.dateNavigator.SelectionStart, this.dateNavigator.SelectionEnd.AddDays(1));
                    }
                    else
                    {
                        frmDateSelect.SetPreferedDate(this.dateNavigator.SelectionStart, this.dateNavigator.SelectionEnd.AddDays(1));
                    }

                    frmDateSelect.FillReportSourceData(appts, resources, false, this.schedulerControl.GroupType);
                    // The report form can ask for more appointments through FetchAppointments,
                    // which this form answers with printStorage_FetchAppointments.
                    frmDateSelect.FetchAppointments += this.printStorage_FetchAppointments;
                    if (this.schedulerControl.ActiveViewType == SchedulerViewType.Day)
                    {
                        // In day view, the report's time scale is at least two hours. For example,
                        // a 30-minute scale prints as 2 hours, while a 3-hour scale is kept.
                        frmDateSelect.SetDailyProperties(this.schedulerControl.DayView.TimeScale.TotalHours < 2 ? new System.TimeSpan(2, 0, 0) : this.schedulerControl.DayView.TimeScale);
                    }

                    // Show opens the report non-modally, so this handler returns while the report
                    // stays open.
                    frmDateSelect.Show();
                }
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
        }

        private void barButtonItemHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Resource mode opens the resource section of the calendar help page, and every
                // other mode opens the page itself.
                switch (this.ScheduleMode)
                {
                    case ScheduleMode.Calendar:
                        EIOBoardData.OpenHelp("Calendar.htm");
                        break;

                    case ScheduleMode.Resource:
                        EIOBoardData.OpenHelp("Calendar.htm#ResourceCalendar");
                        break;

                    default:
                        EIOBoardData.OpenHelp("Calendar.htm");
                        break;
                }
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
        }

        /// <summary>
        /// Returns true at once when the user may edit or add other users' future statuses.
        /// Otherwise each appointment is checked, and the result is false as soon as one belongs to
        /// another contact the user may not edit. An empty collection gives true.
        /// </summary>
        private bool getStatusEditPermissions(AppointmentBaseCollection appts)
        {
            if (EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.EditOtherUserFutureStatus, null, null) ||
               EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.AddOtherUserFutureStatus, null, null))
            {
                return true;
            }

            // With EditOthersInMyGroupOnly granted, another contact's item passes only if that
            // contact is in the user's group. Without it, every other contact's item fails.
            bool restricted = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.EditOthersInMyGroupOnly, null, null);
            FutureStatusItem temp;
            foreach (Appointment item in appts)
            {
                // Each appointment must map to a FutureStatusItem, because temp is used without a
                // null check.
                temp = FindFutureStatusItem(item);
                if (temp.ContactSys != EIOBoardData.DABoard.CurrentUser.ContactSys)
                {
                    if (!(restricted && EIOBoardData.CheckSameGroup(temp.ContactSys)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
