using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// Status history (review and edit), future status values, calendars, tag histories, time
    /// cards, payroll options and employee lists.
    /// </summary>
    public partial class DABoard
    {
        /// <summary>
        /// A resource's status history (ResourceSys, FromDate, ToDate).
        /// </summary>
        private const string DBGetResourceStatusHistory = "Exec eb_GetResourceStatusHistory ";

        #region Status history and future statuses

        /// <summary>
        /// Adds, changes or deletes a status history entry (AddEditDeleteAction, StatusHistorySys,
        /// ContactSys, StatusSys, ActionDate, Comment, UserSys, LocationSys, AccountSys). A new
        /// entry's key comes back as StatusHistorySys.
        /// </summary>
        public DataSet UpdateStatusHistory(IList items)
        {
            return this.Run(Global.DBProcUpdateStatusHistory, items);
        }

        /// <summary>
        /// A contact's time record between two dates: 0 the status in effect before the start,
        /// 1 the entries (TimeStamp, EndDate, Status, Paid, Modified, CurrentValue…).
        /// </summary>
        public DataSet[] GetAllAtOncePreviousStatus_ReportTimeAndAttendance(int contactSys, DateTime startDate, DateTime endDate, int organizationSys,
            int? userSys, bool? guest)
        {
            return new DataSet[]
            {
                this.Run(Global.DBProcGetPreviousStatus, "ContactSys", contactSys, "StartDate", startDate),
                this.Run(Global.DBProcGetReportTimeAndAttendance, "ContactSys", contactSys, "StartDate", startDate, "EndDate", endDate,
                    "OrganizationSys", organizationSys, "UserSys", userSys, "Guest", guest)
            };
        }

        /// <summary>
        /// As GetAllAtOncePreviousStatus_ReportTimeAndAttendance, with 2 the custom column values
        /// of the entries.
        /// </summary>
        public DataSet[] GetAllAtOncePreviousStatus_ReportTimeAndAttendance_StatusHistoryColumnValues(int contactSys, DateTime startDate, DateTime endDate,
            int organizationSys, int? userSys, bool? guest)
        {
            DataSet[] report = this.GetAllAtOncePreviousStatus_ReportTimeAndAttendance(contactSys, startDate, endDate, organizationSys, userSys, guest);
            return new DataSet[]
            {
                report[0],
                report[1],
                this.Run(Global.DBGetStatusHistoryColumnValues, "ContactSys", contactSys, "StartDate", startDate, "EndDate", endDate)
            };
        }

        /// <summary>
        /// A contact's status changes, newest first: page <paramref name="pageNumber"/> of
        /// <paramref name="pageSize"/> changes, from <paramref name="startDate"/> when given.
        /// </summary>
        public DataSet GetStatusHistory(int contactSys, DateTime? startDate, int pageNumber, int pageSize)
        {
            return this.Run(Global.DBGetStatusHistory, "ContactSys", contactSys, "StartDate", startDate, "PageNumber", pageNumber, "PageSize", pageSize);
        }

        /// <summary>
        /// A contact's newest status change, with PhoneStatus telling whether the phone set it.
        /// </summary>
        public DataSet GetTopStatusHistory(int contactSys)
        {
            return this.Run(Global.DBGetTopStatus, "ContactSys", contactSys);
        }

        /// <summary>
        /// Adds a future status (no FutureStatusSys) or changes one; the result holds its
        /// FutureStatusSys. A returning time (EBTime) is sent as a time of day.
        /// </summary>
        public DataSet SetFutureStatus(IList items)
        {
            ArrayList<Item> list = new ArrayList<Item>();
            foreach (Item item in items)
            {
                EBTime time = item.Tag as EBTime;
                list.Add(time == null ? item : new Item(item.Value, time.TimeOfDay));
            }
            return this.Run(Global.DBSetFutureStatus, list);
        }

        /// <summary>
        /// A contact's future statuses that end after <paramref name="startDate"/> and start
        /// before <paramref name="endDate"/> (null for no limit), of Outlook entries matching the
        /// LIKE pattern when given.
        /// </summary>
        public DataSet GetFutureStatuses(int contactSys, DateTime? startDate, DateTime? endDate, string outlookEntryID)
        {
            return this.Run(Global.DBGetFutureStatuses, "ContactSys", contactSys, "StartDate", startDate, "EndDate", endDate, "OutlookEntryID", outlookEntryID);
        }

        /// <summary>
        /// Deletes a future status (UserSys, FutureStatusSys) with its column values.
        /// </summary>
        public void RemoveFutureStatus(IList items)
        {
            this.Run(Global.DBFutureStatusRemove, items);
        }

        /// <summary>
        /// Writes an Outlook synchronisation in the background: each parameter list of
        /// <paramref name="futureStatuses"/> is set, each key of <paramref name="removedFutureStatusSys"/>
        /// and each Outlook entry of <paramref name="removedOutlookEntryIDs"/> is removed.
        /// </summary>
        public void SyncFutureStatusAsync(IList futureStatuses, IList removedFutureStatusSys, IList removedOutlookEntryIDs)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    foreach (IList items in futureStatuses)
                        this.SetFutureStatus(items);
                    foreach (object futureStatusSys in removedFutureStatusSys)
                        this.Run(Global.DBFutureStatusRemove, "UserSys", this.CurrentUser.UserSys, "FutureStatusSys", futureStatusSys);
                    foreach (object outlookEntryID in removedOutlookEntryIDs)
                        this.Run(Global.DBFutureStatusRemove, "UserSys", this.CurrentUser.UserSys, "FutureStatusSys", null, "OutlookEntryID", outlookEntryID);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ExceptionEx.ToStringRecursive(ex));
                }
            });
        }

        /// <summary>
        /// A contact's future statuses between two dates and their custom column values.
        /// </summary>
        public DataSet[] GetAllAtOnceFutureStatuses_FutureStatusColumnValues(int contactSys, DateTime startDate, DateTime endDate)
        {
            return new DataSet[]
            {
                this.Run(Global.DBGetFutureStatuses, "ContactSys", contactSys, "StartDate", startDate, "EndDate", endDate, "OutlookEntryID", null),
                this.Run(Global.DBGetFutureStatusColumnValues, "ContactSys", contactSys, "StartDate", startDate, "EndDate", endDate)
            };
        }

        /// <summary>
        /// Where a person's tag was seen between FromDate and ToDate (ContactSys).
        /// </summary>
        public DataSet GetContactTagHistories(IList items)
        {
            return this.Run(Global.DBGetContactTagHistory, items);
        }

        /// <summary>
        /// Where a resource's tag was seen between FromDate and ToDate (ResourceSys).
        /// </summary>
        public DataSet GetResourceTagHistories(IList items)
        {
            return this.Run(Global.DBGetResourceTagHistory, items);
        }

        /// <summary>
        /// A resource's status changes between fromDate and toDate (eb_GetResourceStatusHistory),
        /// oldest first.
        /// </summary>
        public List<BDResourceStatusHistory> GetResourceStatusHistory(int resourceSys, DateTime fromDate, DateTime toDate)
        {
            return DataAccessBase<BDResourceStatusHistory>.StaticListFromDataSet(this.Run(DBGetResourceStatusHistory,
                "ResourceSys", resourceSys, "FromDate", fromDate, "ToDate", toDate));
        }

        #endregion

        #region Calendars

        /// <summary>
        /// The calendars the current user sees: the organisation's global ones and their own.
        /// </summary>
        public DataSet GetCalendarHeaders()
        {
            return this.Run(Global.DBGetCalendarHeaders, "OrganizationSys", this.CurrentUser.OrganizationSys, "ContactSys", this.CurrentUser.ContactSys);
        }

        /// <summary>
        /// The people on a calendar.
        /// </summary>
        public DataSet GetCalendarDetails(int calendarHeaderSys)
        {
            return this.Run(Global.DBGetCalendarDetails, "CalendarHeaderSys", calendarHeaderSys);
        }

        /// <summary>
        /// Adds a calendar (null key) or changes one; <paramref name="currentValue"/> 0 deletes it.
        /// The result holds the CalendarHeaderSys.
        /// </summary>
        public DataSet InsertUpdateCalendarHeaders(int? calendarHeaderSys, string calendarName, bool isGlobalCalendar, int currentValue)
        {
            return this.Run(Global.DBInsertUpdateCalendarHeaders, "CalendarHeaderSys", calendarHeaderSys, "CalendarName", calendarName,
                "IsGlobalCalendar", isGlobalCalendar, "CurrentValue", currentValue, "OrganizationSys", this.CurrentUser.OrganizationSys,
                "ContactSys", this.CurrentUser.ContactSys);
        }

        /// <summary>
        /// Sets the people on a calendar to exactly <paramref name="contactSys"/>.
        /// </summary>
        public void InsertUpdateCalendarDetails(int calendarHeaderSys, IList contactSys)
        {
            this.Run(Global.DBInsertUpdateCalendarDetails, "CalendarHeaderSys", calendarHeaderSys, "ContactSysList", List2String(contactSys, ","));
        }

        /// <summary>
        /// Adds or changes (Action 2) or deletes (Action 3) a calendar event with its people
        /// (ContactSysString), resources (ResourceSysString) and recurrence; an event that adds a
        /// future status gives it to the people on it.
        /// </summary>
        public void InsertUpdateEvents(IList items)
        {
            this.Run(Global.DBInsertUpdateEvents, items);
        }

        #endregion

        #region Time cards and payroll

        /// <summary>
        /// The time card templates of an organisation.
        /// </summary>
        public DataSet GetTimeCardTemplate(IList items)
        {
            return this.Run(Global.DBProcGetTimeCardTemplate, items);
        }

        /// <summary>
        /// The last time card of each contact in StrContactSys (comma separated).
        /// </summary>
        public DataSet GetContactLastTimeCard(IList items)
        {
            return this.Run(Global.DBProcGetContactsLastTimeCard, items);
        }

        /// <summary>
        /// A contact's time cards, newest first, optionally between StartDate and EndDate.
        /// </summary>
        public DataSet GetTimeCards(IList items)
        {
            return this.Run(Global.DBProcGetTimeCards, items);
        }

        /// <summary>
        /// Deletes a time card with its details.
        /// </summary>
        public DataSet TimeCardDelete(IList items)
        {
            return this.Run(Global.DBProcTimeCardDelete, items);
        }

        /// <summary>
        /// The detail rows of the time cards in TimeCardSys (comma separated).
        /// </summary>
        public DataSet GetTimeCardDetails(IList items)
        {
            return this.Run(Global.DBProcGetTimeCardDetails, items);
        }

        /// <summary>
        /// The payroll types of a template.
        /// </summary>
        public DataSet GetTemplatePayrollTypes(IList items)
        {
            return this.Run(Global.DBProcGetTemplatePayrollTypes, items);
        }

        /// <summary>
        /// The export columns of a template, in export order.
        /// </summary>
        public DataSet GetExportColumns(int timeCardTemplateSys)
        {
            return this.Run(Global.DBGetExportColumns, "TimeCardTemplateSys", timeCardTemplateSys);
        }

        /// <summary>
        /// The detail rows of the time cards in <paramref name="timeCardSys"/> (comma separated)
        /// and the payroll types of the template.
        /// </summary>
        public DataSet[] GetAllAtOnceTimeCardDetails_TemplatePayrollTypes(string timeCardSys, int timeCardTemplateSys)
        {
            return new DataSet[]
            {
                this.Run(Global.DBProcGetTimeCardDetails, "TimeCardSys", timeCardSys, "UseOldReturn", 0, "ExportAll", 1),
                this.Run(Global.DBProcGetTemplatePayrollTypes, "TimeCardTamplateSys", timeCardTemplateSys, "UseOldReturns", 0)
            };
        }

        /// <summary>
        /// Saves changed paid hours; each item has TimecardDetailSys and PaidHours.
        /// </summary>
        public void UpdateTimeCardDetails<T>(List<T> details)
        {
            PropertyInfo sysProperty = typeof(T).GetProperty("TimecardDetailSys");
            PropertyInfo hoursProperty = typeof(T).GetProperty("PaidHours");
            foreach (T detail in details)
                this.Run(Global.DBProcUpdateTimeCardDetail, "TimeCardDetailSys", sysProperty.GetValue(detail, null),
                    "PaidTime", Convert.ToDecimal(hoursProperty.GetValue(detail, null)), "UserSys", this.CurrentUser.UserSys);
        }

        /// <summary>
        /// The people with the given ContactSys.
        /// </summary>
        public DataSet SearchUsers(IList items)
        {
            return this.Run(Global.DBSearchUsers, items);
        }

        #endregion

        #region Employee lists

        /// <summary>
        /// The employee lists of an organisation and its people (only <paramref name="contactSys"/>
        /// when given), in that order.
        /// </summary>
        public DataSet[] GetAllAtOnceOrganizationEmployeeLists_ContactList(int organizationSys, int? contactSys)
        {
            return new DataSet[]
            {
                this.Run(Global.DBProcGetOrganizationEmployeeLists, "OrganizationSys", organizationSys),
                this.Run(Global.DBGetContactList, "OrganizationSys", organizationSys, "Guest", 0, "UserTypeSys", null, "ContactSys", contactSys)
            };
        }

        /// <summary>
        /// Adds an employee list (no OrganizationEmployeeListSys) or renames one; the result holds
        /// its OrganizationEmployeeListSys.
        /// </summary>
        public DataSet InsertUpdateOrganizationEmployeeLists(IList items)
        {
            return this.Run(Global.DBProcInsertUpdateOrganizationEmployeeLists, items);
        }

        /// <summary>
        /// The people on an employee list.
        /// </summary>
        public DataSet GetOrganizationEmployeeListDetails(IList items)
        {
            return this.Run(Global.DBProcGetOrganizationEmployeeListDetails, items);
        }

        /// <summary>
        /// Adds a person to an employee list.
        /// </summary>
        public void InsertOrganizationEmployeeListDetails(IList items)
        {
            this.Run(Global.DBProcInsertOrganizationEmployeeListDetails, items);
        }

        /// <summary>
        /// Removes every person from an employee list.
        /// </summary>
        public void DeleteOrganizationEmployeeListDetails(IList items)
        {
            this.Run(Global.DBProcDeleteOrganizationEmployeeListDetails, items);
        }

        /// <summary>
        /// Deletes an employee list.
        /// </summary>
        public void DeleteOrganizationEmployeeList(IList items)
        {
            this.Run(Global.DBProcDeleteOrganizationEmployeeLists, items);
        }

        #endregion
    }
}
