/*
 * Holds one calendar header row, with its key as Sys and its calendar name as Name and as its
 * display text.
 */
namespace CydeDor.BasicData
{
    /// <summary>
    /// A shared calendar of an organisation (a row of eb_GetCalendarHeaders).
    /// </summary>
    public class BDCalendarHeaders : IBasicData
    {
        public int CalendarHeaderSys { get; set; }
        public int OrganizationSys { get; set; }
        public string CalendarName { get; set; }
        public bool IsGlobalCalendar { get; set; }
        /// <summary>
        /// True unless the loader sets it from the row.
        /// </summary>
        public bool CurrentValue { get; set; } = true;
        
        public int Sys
        {
            get { return this.CalendarHeaderSys; }
        }
        
        public string Name
        {
            get { return this.CalendarName; }
        }
        
        public override string ToString()
        {
            return this.CalendarName;
        }
    }
}
