using System;
using System.Collections;
using System.Data;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The calls of the program's added dialogs: column options and extended properties, status
    /// alerts, notes read, calendar events, new time cards and chat history.
    /// </summary>
    public partial class DABoard
    {
        /// <summary>
        /// Adds an option of a list column (null key) or changes one; <paramref name="currentValue"/>
        /// false deletes it.
        /// </summary>
        public DataSet InsertUpdateCustomColumnOptions(int? customColumnOptionSys, int customColumnSys, string optionName, int sortOrder, bool currentValue)
        {
            return this.Run(Global.DBInsertUpdateCustomColumnOptions, "CustomColumnOptionSys", customColumnOptionSys, "CustomColumnSys", customColumnSys,
                "OptionName", optionName, "SortOrder", sortOrder, "CurrentValue", currentValue);
        }

        /// <summary>
        /// Sets an extended property of a custom column (removes it for a null value).
        /// </summary>
        public void InsertUpdateCustomColumnExtendedProperties(int organizationSys, int customColumnSys, string propertyName, string propertyValue)
        {
            this.Run(Global.DBInsertUpdateCustomColumnExtendedProperties, "OrganizationSys", organizationSys, "CustomColumnSys", customColumnSys,
                "PropertyName", propertyName, "PropertyValue", propertyValue);
        }

        /// <summary>
        /// The people a person (ContactSys) gets status alerts of (WatchedContactSys, IgnoreIdle,
        /// OneTime).
        /// </summary>
        public DataSet GetNotifications(IList items)
        {
            return this.Run(Global.DBGetNotifications, items);
        }

        /// <summary>
        /// Marks a note (NoteSys) read by a person (ContactSys).
        /// </summary>
        public void SetNoteRead(IList items)
        {
            this.Run(Global.DBSetNodeRead, items);
        }

        /// <summary>
        /// The organisation's calendar events that overlap the range, in the columns of
        /// FutureStatusItem.
        /// </summary>
        public DataSet GetEvents(int organizationSys, DateTime? startDate, DateTime? endDate)
        {
            return this.Run(Global.DBGetEvents, "OrganizationSys", organizationSys, "StartDate", startDate, "EndDate", endDate);
        }

        /// <summary>
        /// Creates a time card (OrganizationSys, ContactSys, StartDate, EndDate, UserSys); the
        /// result holds its TimeCardSys.
        /// </summary>
        public DataSet CreateTimeCard(IList items)
        {
            return this.Run(Global.DBProcInsertTimeCard, items);
        }

        /// <summary>
        /// Adds the paid time of one day and payroll type to a time card (TimeCardSys, WorkDate,
        /// PayrollTypeSys, PaidTime, UserSys).
        /// </summary>
        public DataSet CreateTimeCardDetail(IList items)
        {
            return this.Run(Global.DBProcInsertTimeCardDetail, items);
        }

        /// <summary>
        /// Stores the transcript of a chat window (ContactSys, OrganizationSys, WindowID,
        /// RawMessage, ContactSysList of the people in it).
        /// </summary>
        public void InsertChatHistory(IList items)
        {
            this.Run(Global.DBInsertChatHistory, items);
        }

        /// <summary>
        /// A person's (ContactSys) chat transcripts between FromDate and ToDate, with one other
        /// person (WithContactSys) when given.
        /// </summary>
        public DataSet SearchChatHistory(IList items)
        {
            return this.Run(Global.DBSearchChatHistory, items);
        }
    }
}
