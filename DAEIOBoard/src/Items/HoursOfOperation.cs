using System;

namespace CydeDor
{
    /// <summary>
    /// An organisation's working hours on one day of the week (a row of
    /// eb_GetOrganizationOperationHours).
    /// </summary>
    public class HoursOfOperation
    {
        public int DaySys { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
