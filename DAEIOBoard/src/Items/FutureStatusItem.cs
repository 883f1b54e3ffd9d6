using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// A list of names or keys kept as one text separated by ';': set from a text or from the
    /// separate names, read as the text.
    /// </summary>
    public struct NameListString
    {
        private readonly string value;

        public NameListString(string value)
        {
            this.value = value;
        }

        public static implicit operator string(NameListString list)
        {
            return list.value;
        }

        public static implicit operator NameListString(string value)
        {
            return new NameListString(value);
        }

        public static implicit operator NameListString(string[] names)
        {
            return new NameListString(names == null ? null : string.Join(";", names));
        }

        public override string ToString()
        {
            return value ?? string.Empty;
        }
    }

    /// <summary>
    /// A future status (a planned status with its start and return) or a calendar event with its
    /// recurrence: one row of eb_GetFutureStatuses or eb_GetEvents. Ordered by FutureStatusSys (the
    /// contact details' Future Statuses ▸ Edit finds an item so).
    /// </summary>
    public class FutureStatusItem : IDisposable, IComparable
    {
        public FutureStatusItem() { }

        public FutureStatusItem(int futureStatusSys)
        {
            FutureStatusSys = futureStatusSys;
        }

        public int FutureStatusSys { get; set; }
        public int ContactSys { get; set; }
        public int UserSys { get; set; }
        public int StatusSys { get; set; }
        public string Status { get; set; }
        public string Comment { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime DateReturning { get; set; }
        public int LocationSys { get; set; }
        public int AccountSys { get; set; }
        public bool CompanyCalendar { get; set; }
        public bool AutoReturnStatus { get; set; }
        public int ReturnStatusSys { get; set; }
        public string OutlookEntryID { get; set; }
        public bool HasHigherPrecedence { get; set; }
        public bool Processed { get; set; }
        public DateTime DateAdded { get; set; }
        public DateTime DateUpdated { get; set; }

        /// <summary>Who entered the future status.</summary>
        public string CreatorName { get; set; }

        /// <summary>Set by synchronisation when a value changed since the last pass.</summary>
        public bool IsPropertyValueChanged { get; set; }

        // Event (schedule) fields; the flags are 1 for true.
        public int? EventSys { get; set; }
        public string EventName { get; set; }
        public string EventDescription { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public int AllDay { get; set; }
        public int MeOnly { get; set; }
        public int ExcludeMe { get; set; }
        public int AddFutureStatus { get; set; }
        public int AutoAccept { get; set; }
        public bool FutureStatus { get; set; }
        public string FutureStatusMessage { get; set; }
        public bool PrivateNote { get; set; }
        public bool EmailNote { get; set; }
        public string ContactNameString { get; set; }
        public NameListString ResourceNameString { get; set; }

        // Recurrence.
        public bool Recurrence { get; set; }
        public string ScheduleDescription { get; set; }
        public int? RecurringTypeSys { get; set; }
        public DateTime? RunOnceLaunchDateTime { get; set; }
        public int? DailyFrequencyTypeSys { get; set; }
        public DateTime? DurationStartDate { get; set; }
        public DateTime? DurationEndDate { get; set; }
        public DateTime? DailyStartTime { get; set; }
        public DateTime? DailyEndTime { get; set; }
        public DateTime? DailyOccursOnceTime { get; set; }
        public int? DailyOccursEvery { get; set; }
        public int? RecursEveryPeriod { get; set; }
        public string SelectedDayCode { get; set; }
        public int? MonthlyDay { get; set; }
        public int? MonthlyFrequencyTypeSys { get; set; }
        public int? MonthlyWeekOrderSys { get; set; }
        public int OccurrenceDurationInSeconds { get; set; }

        /// <summary>
        /// The comment stored for the status: the subject, with the location folded in
        /// (BDStatus.GetFormatedComment) when the organisation shows locations with statuses.
        /// </summary>
        public string GenerateFormatedStatusComment(string subject)
        {
            if (DACompanySettings.Settings.ShowLocationWithStatus && LocationSys > 0)
            {
                BDLocation location = DALocation.CurrentObject.ItemBySys(LocationSys);
                if (location != null)
                    return BDStatus.GetFormatedComment(location.LocationName, subject);
            }
            return subject;
        }

        /// <summary>
        /// The appointment text of a future status: status, times, return status and, for a
        /// company calendar, the contact.
        /// </summary>
        public string GetFutureStatusAppointmentDescription(bool isGlobal)
        {
            StringBuilder sb = new StringBuilder();
            BDStatus status = DAStatus.CurrentObject.ItemBySys(StatusSys);
            sb.AppendLine("Status: " + (status != null ? status.Status : Status));
            if (isGlobal)
            {
                UserInfo user = DAUser.CurrentObject.FindByContactSys(ContactSys);
                if (user != null)
                    sb.AppendLine("Contact: " + user.GetFullName());
            }
            sb.AppendLine(string.Format("From: {0:g}", StartDate));
            sb.AppendLine(string.Format("Returning: {0:g}", DateReturning));
            if (AutoReturnStatus && ReturnStatusSys > 0)
            {
                BDStatus returnStatus = DAStatus.CurrentObject.ItemBySys(ReturnStatusSys);
                if (returnStatus != null)
                    sb.AppendLine("Return status: " + returnStatus.Status);
            }
            if (!string.IsNullOrEmpty(Comment))
                sb.AppendLine("Comment: " + Comment);
            return sb.ToString().TrimEnd();
        }

        /// <summary>The appointment text of an event: description, times and the schedule.</summary>
        public string GetEventAppointmentDescription()
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(EventDescription))
                sb.AppendLine(EventDescription);
            sb.AppendLine(AllDay == 1 ? string.Format("All day: {0:d}", StartDateTime) : string.Format("{0:g} - {1:g}", StartDateTime, EndDateTime));
            if (Recurrence)
                sb.AppendLine(GenerateScheduleSummary());
            return sb.ToString().TrimEnd();
        }

        /// <summary>The recurrence in words, e.g. "Occurs every 2 day(s) from 01/02/2027".</summary>
        public string GenerateScheduleSummary()
        {
            if (!Recurrence)
                return RunOnceLaunchDateTime.HasValue ? string.Format("Occurs once on {0:g}", RunOnceLaunchDateTime.Value) : string.Empty;

            StringBuilder sb = new StringBuilder("Occurs every ");
            sb.Append(RecursEveryPeriod ?? 1);
            switch (RecurringTypeSys ?? 0)
            {
                case 2:
                    sb.Append(" week(s)");
                    if (!string.IsNullOrEmpty(SelectedDayCode))
                        sb.Append(" on ").Append(SelectedDayCode);
                    break;
                case 3:
                    sb.Append(" month(s)");
                    if (MonthlyDay.HasValue)
                        sb.Append(" on day ").Append(MonthlyDay.Value);
                    break;
                default:
                    sb.Append(" day(s)");
                    break;
            }
            if (DailyOccursOnceTime.HasValue)
                sb.AppendFormat(" at {0:t}", DailyOccursOnceTime.Value);
            else if (DailyStartTime.HasValue && DailyEndTime.HasValue)
                sb.AppendFormat(" every {0} minute(s) between {1:t} and {2:t}", DailyOccursEvery ?? 1, DailyStartTime.Value, DailyEndTime.Value);
            if (DurationStartDate.HasValue)
                sb.AppendFormat(" from {0:d}", DurationStartDate.Value);
            if (DurationEndDate.HasValue)
                sb.AppendFormat(" until {0:d}", DurationEndDate.Value);
            return sb.ToString();
        }

        /// <summary>The future statuses or events of the result's first table.</summary>
        public static ArrayList<FutureStatusItem> Create(DataSet ds)
        {
            return new ArrayList<FutureStatusItem>(DataAccessBase<FutureStatusItem>.StaticListFromDataSet(ds));
        }

        /// <summary>Lets go of the calendar item's lists when the calendar drops the item.</summary>
        public void Dispose()
        {
            ResourceNameString = default(NameListString);
            ContactNameString = null;
        }

        public int CompareTo(object obj)
        {
            return FutureStatusSys.CompareTo(((FutureStatusItem)obj).FutureStatusSys);
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(EventName) ? Comment : EventName;
        }
    }
}
