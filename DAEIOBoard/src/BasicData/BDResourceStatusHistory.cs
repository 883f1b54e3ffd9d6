using System;
using System.Drawing;

namespace CydeDor.BasicData
{
    /// <summary>
    /// A change of a resource's status (a row of a resource's status history): when, the
    /// availability it changed to and its colour, until when, the event that set it, who set it
    /// and the comment.
    /// </summary>
    public class BDResourceStatusHistory
    {
        public int ResourceSys { get; set; }
        public DateTime TimeStamp { get; set; }
        public string Availability { get; set; }
        public int AvailabilityColorCode { get; set; }
        public DateTime? DateReturning { get; set; }
        public string EventName { get; set; }
        public string UpdateByUser { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// The colour of the status, from its stored ARGB value.
        /// </summary>
        public Color AvailabilityColor
        {
            get { return Color.FromArgb(this.AvailabilityColorCode); }
        }
    }
}
