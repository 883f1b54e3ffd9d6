using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// Call history, pending notifications, customers and their contacts, guests and their
    /// questions, user lists and user integrations.
    /// </summary>
    public partial class DABoard
    {
        #region Call history

        /// <summary>
        /// A contact's calls between two dates, newest first.
        /// </summary>
        public DataSet GetCallHistory(int contactSys, DateTime? fromDate, DateTime? toDate)
        {
            return this.Run(Global.DBGetCallHistory, "ContactSys", contactSys, "FromDate", fromDate, "ToDate", toDate);
        }

        /// <summary>
        /// A contact's <paramref name="count"/> most recent calls.
        /// </summary>
        public DataSet GetCallHistory(int contactSys, int count)
        {
            return this.Run(Global.DBGetCallHistoryByCount, "ContactSys", contactSys, "Count", count);
        }

        /// <summary>
        /// The calls matching every given criterion (null matches all); the text criteria are LIKE
        /// patterns and <paramref name="keyword"/> is looked for in numbers, names and details.
        /// </summary>
        public DataSet GetCallHistory(int? contactSys, DateTime? fromDate, DateTime? toDate, int? callHistorySys, bool? isInternal,
            string phoneNumber, string phoneName, bool? isInbound, int? logStatusType, string calledName, string calledNumber,
            int? callState, int? callOrigin, int? callReason, int? callId, bool? isServerMode, int? organizationSys, bool currentOnly,
            int? count, string callStartStatus, string callEndStatus, string keyword)
        {
            return this.Run(Global.DBGetCallHistory, "ContactSys", contactSys, "FromDate", fromDate, "ToDate", toDate, "CallHistorySys", callHistorySys,
                "IsInternal", isInternal, "PhoneNumber", phoneNumber, "PhoneName", phoneName, "IsInbound", isInbound, "LogStatusType", logStatusType,
                "CalledName", calledName, "CalledNumber", calledNumber, "CallState", callState, "CallOrigin", callOrigin, "CallReason", callReason,
                "CallId", callId, "IsServerMode", isServerMode, "OrganizationSys", organizationSys, "CurrentValue", currentOnly, "Count", count,
                "CallStartStatus", callStartStatus, "CallEndStatus", callEndStatus, "Keyword", keyword);
        }

        /// <summary>
        /// One call of a contact, if it falls between the two dates.
        /// </summary>
        public DataSet GetCallHistoryBySys(int contactSys, DateTime? fromDate, DateTime? toDate, int? callHistorySys)
        {
            return this.Run(Global.DBGetCallHistory, "ContactSys", contactSys, "FromDate", fromDate, "ToDate", toDate, "CallHistorySys", callHistorySys);
        }

        /// <summary>
        /// Records the start of a call (null key) or its end (the key the start returned); the
        /// CallHistorySys, or null when none was recorded.
        /// </summary>
        public int? InsertCallHistory(int? callHistorySys, int contactSys, bool isInternal, string phoneNumber, string phoneName, bool isInbound,
            bool isActive, string calledName, string calledNumber, int callId, int callState, int callOrigin, int callReason, bool isServerMode,
            bool currentValue, int? logStatusType, string comment)
        {
            object key = FirstValue(this.Run(Global.DBInsertCallHistory, "CallHistorySys", callHistorySys, "ContactSys", contactSys,
                "IsInternal", isInternal, "PhoneNumber", phoneNumber, "PhoneName", phoneName, "IsInbound", isInbound, "IsActive", isActive,
                "CalledName", calledName, "CalledNumber", calledNumber, "CallId", callId, "CallState", callState, "CallOrigin", callOrigin,
                "CallReason", callReason, "IsServerMode", isServerMode, "CurrentValue", currentValue, "LogStatusType", logStatusType,
                "Comment", comment));
            return key == null ? (int?)null : Convert.ToInt32(key);
        }

        /// <summary>
        /// Sets the log status and comment of a call.
        /// </summary>
        public void UpdateCallHistory(int callHistorySys, int contactSys, int logStatusType, string comment)
        {
            this.Run(Global.DBUpdateCallHistory, "CallHistorySys", callHistorySys, "ContactSys", contactSys, "LogStatusType", logStatusType,
                "Comment", comment);
        }

        /// <summary>
        /// Deletes the given calls; hides them unless <paramref name="permanently"/>.
        /// </summary>
        public void DeleteCallHistory(bool permanently, IEnumerable callHistorySys)
        {
            this.Run(Global.DBDeleteCallHistory, "CallHistorySysList", List2String(callHistorySys, ","), "ContactSys", null, "Permanently", permanently,
                "FromDate", null, "ToDate", null);
        }

        /// <summary>
        /// Deletes a contact's calls (everyone's when null), optionally between two dates; hides
        /// them unless <paramref name="permanently"/>.
        /// </summary>
        public void DeleteCallHistory(int? contactSys, bool permanently, DateTime? fromDate, DateTime? toDate)
        {
            this.Run(Global.DBDeleteCallHistory, "CallHistorySysList", null, "ContactSys", contactSys, "Permanently", permanently,
                "FromDate", fromDate, "ToDate", toDate);
        }

        #endregion

        #region Pending notifications

        /// <summary>
        /// Adds a pending notification (null key) or changes one; the result holds its
        /// PendingNotificationSys and IsRead.
        /// </summary>
        public DataSet InsertUpdatePendingNotificationsNormal(int? pendingNotificationSys, int contactSys, int fromContactSys, int? statusSys,
            DateTime? dateCreated, int? noteSys, bool isChatMessage, bool isRead, DateTime? dateRead, int? futureStatusSys, int? callHistorySys,
            string message)
        {
            return this.Run(Global.DBInsertUpdatePendingNotificationsNormal, "PendingNotificationSys", pendingNotificationSys, "ContactSys", contactSys,
                "FromContactSys", fromContactSys, "StatusSys", statusSys, "DateCreated", dateCreated, "NoteSys", noteSys, "IsChatMessage", isChatMessage,
                "IsRead", isRead, "DateRead", dateRead, "FutureStatusSys", futureStatusSys, "CallHistorySys", callHistorySys, "Message", message);
        }

        /// <summary>
        /// The pending notifications matching every given criterion, newest first.
        /// </summary>
        public DataSet SearchPendingNotifications(int? pendingNotificationSys, int contactSys, int fromContactSys, int? statusSys,
            DateTime? dateCreated, int? noteSys, bool isChatMessage, bool isRead, DateTime? dateRead, int? futureStatusSys, int? callHistorySys,
            string message)
        {
            return this.Run(Global.DBSearchPendingNotifications, "PendingNotificationSys", pendingNotificationSys, "ContactSys", contactSys,
                "FromContactSys", fromContactSys, "StatusSys", statusSys, "DateCreated", dateCreated, "NoteSys", noteSys, "IsChatMessage", isChatMessage,
                "IsRead", isRead, "DateRead", dateRead, "FutureStatusSys", futureStatusSys, "CallHistorySys", callHistorySys, "Message", message);
        }

        #endregion

        #region Customers, guests and users

        /// <summary>
        /// The contacts of a customer account (AccountSys).
        /// </summary>
        public DataSet GetAccountContacts(IList items)
        {
            return this.Run(Global.DBGetAccountContacts, items);
        }

        /// <summary>
        /// Adds (Action 1) or removes (Action 2) a contact of a customer account (AccountSys,
        /// lngContactSys).
        /// </summary>
        public void InsertUpdateAccountContacts(IList items)
        {
            this.Run(Global.DBInsertUpdateAccountContacts, items);
        }

        /// <summary>
        /// The contacts of the organisation's customers whose customer name, contact name and
        /// extension match the given text (null matches all).
        /// </summary>
        public List<UserInfo> GetCustomerRepresentatives(string customerName, string contactName, string ext)
        {
            DataSet ds = this.Run(Global.DBGetCustomerRepresentatives, "OrganizationSys", this.CurrentUser.OrganizationSys,
                "CustomerName", string.IsNullOrEmpty(customerName) ? null : customerName, "ContactName", string.IsNullOrEmpty(contactName) ? null : contactName,
                "Ext", string.IsNullOrEmpty(ext) ? null : ext);
            return new List<UserInfo>(UserInfo.UserInfoFactory(ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable()));
        }

        /// <summary>
        /// The guests signed in between two dates whose name matches (filter 1 on site, 2 signed
        /// out, 3 all; preRegisteredFilter 0 all, 1 pre-registered only, 2 walk-ins only).
        /// </summary>
        public DataSet SearchGuests(string guestName, DateTime? startDate, DateTime? endDate, int filter, bool deleted, bool currentValue,
            bool withWaitTime, int? guestLogSys, int preRegisteredFilter)
        {
            return this.Run(Global.DBSearchGuests, "OrganizationSys", this.CurrentUser.OrganizationSys, "GuestName", guestName, "StartDate", startDate,
                "EndDate", endDate, "Filter", filter, "Deleted", deleted, "CurrentValue", currentValue, "WithWaitTime", withWaitTime,
                "GuestLogSys", guestLogSys, "PreRegisteredFilter", preRegisteredFilter);
        }

        /// <summary>
        /// The guest questions of an organisation matching every given criterion.
        /// </summary>
        public DataSet GetQuestions(int? questionSys, bool currentValue, bool isVisible, int? questionGroupHeaderSys, int organizationSys,
            bool? required, int? customColumnSys, string questionText, int? localeSys, bool? onSignIn, int? questionProfileSys)
        {
            return this.Run(Global.DBGetQuestions, "QuestionSys", questionSys, "CurrentValue", currentValue, "IsVisible", isVisible,
                "QuestionGroupHeaderSys", questionGroupHeaderSys, "OrganizationSys", organizationSys, "Required", required,
                "CustomColumnSys", customColumnSys, "QuestionText", questionText, "LocaleSys", localeSys, "OnSignIn", onSignIn,
                "QuestionProfileSys", questionProfileSys);
        }

        /// <summary>
        /// The question profiles of an organisation.
        /// </summary>
        public DataSet GetQuestionProfiles(int organizationSys)
        {
            return this.Run(Global.DBGetQuestionProfiles, "OrganizationSys", organizationSys);
        }

        /// <summary>
        /// The answers of the guests found as by SearchGuests, one row per guest (GuestLogSys) and
        /// one column per question.
        /// </summary>
        public DataSet GetFlattenQuestionAnswers(int organizationSys, string guestName, DateTime? startDate, DateTime? endDate, int filter,
            int? guestLogSys, int? questionSys, int? questionProfileSys, bool currentValue, bool deleted, int? localeSys)
        {
            DataSet answers = this.Run(Global.DBGetFlattenQuestionAnswers, "OrganizationSys", organizationSys, "GuestName", guestName, "StartDate", startDate,
                "EndDate", endDate, "Filter", filter, "GuestLogSys", guestLogSys, "QuestionSys", questionSys, "QuestionProfileSys", questionProfileSys,
                "CurrentValue", currentValue, "Deleted", deleted, "LocaleSys", localeSys);
            if (answers == null || answers.Tables.Count == 0)
            {
                return answers;
            }
            // The procedure gives one row per guest and question; the board reads one per guest.
            DataTable flat = new DataTable();
            flat.Columns.Add("GuestLogSys", typeof(int));
            Dictionary<int, DataRow> guests = new Dictionary<int, DataRow>();
            foreach (DataRow answer in answers.Tables[0].Rows)
            {
                int guest = Convert.ToInt32(answer["GuestLogSys"]);
                string question = Convert.ToString(answer["QuestionText"]);
                DataRow row;
                if (!guests.TryGetValue(guest, out row))
                {
                    row = flat.NewRow();
                    row["GuestLogSys"] = guest;
                    flat.Rows.Add(row);
                    guests.Add(guest, row);
                }
                if (!flat.Columns.Contains(question))
                {
                    flat.Columns.Add(question);
                }
                row[question] = answer["Answer"];
            }
            DataSet result = new DataSet();
            result.Tables.Add(flat);
            return result;
        }

        /// <summary>
        /// The users of an organisation (OrgSys), of a user type when UserTypeSys is given.
        /// </summary>
        public DataSet AdminGetUserList(IList items)
        {
            return this.Run(Global.DBGetUserList, items);
        }

        /// <summary>
        /// The kinds of user directory an organisation can synchronise with.
        /// </summary>
        public DataSet LoadUserIntegrationSyncTypes()
        {
            return this.Run(Global.DBda_LoadUserIntegrationSyncTypes);
        }

        /// <summary>
        /// The user directories an organisation synchronises with.
        /// </summary>
        public DataSet LoadUserIntegrations(int organizationSys, bool includeInactive, int? userSyncTypeSys)
        {
            return this.Run(Global.DBda_LoadUserIntegrations, "OrganizationSys", organizationSys, "IncludeInactive", includeInactive,
                "UserSyncTypeSys", userSyncTypeSys);
        }

        /// <summary>
        /// The users of an organisation, those of one directory when <paramref name="integrationId"/>
        /// is given.
        /// </summary>
        public DataSet LoadAdminUsers(int organizationSys, string integrationId)
        {
            return this.Run(Global.DBda_LoadAdminUsers, "OrganizationSys", organizationSys, "IntegrationID", integrationId);
        }

        #endregion
    }
}
