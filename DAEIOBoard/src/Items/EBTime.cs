using System;

namespace CydeDor
{
    /// <summary>
    /// The time of day of a date, as the status procedures take a returning time (a TIME value).
    /// </summary>
    public class EBTime
    {
        /// <summary>
        /// The time of day.
        /// </summary>
        public TimeSpan TimeOfDay { get; private set; }

        public EBTime(DateTime value)
        {
            this.TimeOfDay = new TimeSpan(value.Hour, value.Minute, value.Second);
        }

        /// <summary>
        /// The time as "HH:mm:ss", the form a TIME parameter takes.
        /// </summary>
        public override string ToString()
        {
            return this.TimeOfDay.ToString(@"hh\:mm\:ss");
        }
    }
}
