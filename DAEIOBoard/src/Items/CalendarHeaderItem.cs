using System;
using System.Data;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// A shared calendar (a row of eb_GetCalendarHeaders) with the people on it, as the calendar
    /// screens edit it. Calendars sort by their key (CalendarHeaderSys).
    /// </summary>
    public class CalendarHeaderItem : IComparable<CalendarHeaderItem>, IComparable
    {
        public int CalendarHeaderSys { get; set; }
        public string CalendarName { get; set; }
        public bool IsGlobalCalendar { get; set; }

        /// <summary>
        /// The people on the calendar; null until its details are loaded.
        /// </summary>
        public ArrayList<UserInfo> Users { get; set; }

        public CalendarHeaderItem(int calendarHeaderSys, string calendarName, bool isGlobalCalendar)
        {
            this.CalendarHeaderSys = calendarHeaderSys;
            this.CalendarName = calendarName;
            this.IsGlobalCalendar = isGlobalCalendar;
        }

        /// <summary>
        /// "Yes" for a calendar every user sees, "No" otherwise.
        /// </summary>
        public string Global
        {
            get { return this.IsGlobalCalendar ? "Yes" : "No"; }
        }

        /// <summary>
        /// The calendars in the first table of <paramref name="ds"/>.
        /// </summary>
        public static ArrayList<CalendarHeaderItem> Create(DataSet ds)
        {
            ArrayList<CalendarHeaderItem> list = new ArrayList<CalendarHeaderItem>();
            if (ds == null || ds.Tables.Count == 0)
                return list;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                list.Add(new CalendarHeaderItem(Convert.ToInt32(row["CalendarHeaderSys"]), Convert.ToString(row["CalendarName"]),
                    row["IsGlobalCalendar"] != DBNull.Value && Convert.ToBoolean(row["IsGlobalCalendar"])));
            }
            return list;
        }

        public int CompareTo(CalendarHeaderItem other)
        {
            return other == null ? 1 : this.CalendarHeaderSys.CompareTo(other.CalendarHeaderSys);
        }

        int IComparable.CompareTo(object obj)
        {
            return this.CompareTo(obj as CalendarHeaderItem);
        }

        public override string ToString()
        {
            return this.CalendarName;
        }
    }
}
