using System;
using System.Drawing;

namespace CydeDor.BasicData
{
    /// <summary>
    /// A change of a resource's status (a row of a resource's status history), with the colour of
    /// the status it changed to.
    /// </summary>
    public class BDResourceStatusHistory
    {
        public int ResourceStatusHistorySys { get; set; }
        public int ResourceSys { get; set; }
        public string ResourceStatusName { get; set; }
        public int AvailabilityColorCode { get; set; }
        public DateTime ActionDate { get; set; }

        /// <summary>
        /// The colour of the status, from its stored ARGB value.
        /// </summary>
        public Color AvailabilityColor
        {
            get { return Color.FromArgb(this.AvailabilityColorCode); }
        }
    }
}
