using System;

namespace Galrotia.SYNOLIO.Service.Data
{
    /// <summary>
    /// A time of day of the service periods, in hours and minutes.
    /// </summary>
    public class Time
    {
        private readonly int hours;
        private readonly int minutes;

        public Time(int hours, int minutes)
        {
            this.hours = hours;
            this.minutes = minutes;
        }

        /// <summary>
        /// In TimeSpan form, "08:30:00" for half past eight.
        /// </summary>
        public override string ToString()
        {
            return new TimeSpan(hours, minutes, 0).ToString();
        }
    }
}
