using System;

namespace Galrotia.SYNOLIO.Service.Data
{
    /// <summary>
    /// A time of the week's service periods, in days and hours.
    /// </summary>
    public class Time
    {
        private readonly int days;
        private readonly int hours;

        public Time(int days, int hours)
        {
            this.days = days;
            this.hours = hours;
        }

        /// <summary>
        /// In TimeSpan form, "1.06:00:00" for one day and six hours.
        /// </summary>
        public override string ToString()
        {
            return new TimeSpan(days, hours, 0, 0).ToString();
        }
    }
}
