/*
 * Plain mutable holder pairing an int with a float paid-hours value, with no validation.
 */
namespace CydeDor {
    public class TimecardUpdateData {
        private int timecardDetailSys;
        /// <summary>
        /// Single-precision float, so fractional hours may be stored inexactly.
        /// </summary>
        private float paidHours;

        public int TimecardDetailSys {
            get { return timecardDetailSys; }
            set { timecardDetailSys = value; }
        }

        public float PaidHours {
            get { return paidHours; }
            set { paidHours = value; }
        }
    }
}
