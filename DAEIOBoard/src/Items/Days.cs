namespace CydeDor
{
    /// <summary>
    /// A day of the week (a row of eb_GetDays).
    /// </summary>
    public class Days
    {
        public int DaySys { get; set; }
        public string DayLongName { get; set; }
        public string DayShortName { get; set; }
    }
}
