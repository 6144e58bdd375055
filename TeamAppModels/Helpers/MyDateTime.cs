using System.Globalization;

namespace TeamApp.Models.Helpers
{
    /// <summary>
    /// The dates the pages start their ranges from, on this device's clock.
    /// </summary>
    public static class MyDateTime
    {
        public static DateTime Today => DateTime.Today;

        public static DateTime ThisMonthStart => new DateTime(Today.Year, Today.Month, 1);

        /// <summary>
        /// The last second of this month, as the pages end their month ranges.
        /// </summary>
        public static DateTime ThisMonthEnd => ThisMonthStart.AddMonths(1).AddSeconds(-1);

        /// <summary>
        /// The Sunday that starts this week.
        /// </summary>
        public static DateTime ThisWeekStart => Today.AddDays(-(int)Today.DayOfWeek);

        /// <summary>
        /// The hours from one clock time to another, both written as "h:mm tt"; an end before the
        /// start is on the next day.
        /// </summary>
        public static double DifferenceInHours(string start, string end)
        {
            var from = DateTime.ParseExact(start, "h:mm tt", CultureInfo.InvariantCulture).TimeOfDay;
            var to = DateTime.ParseExact(end, "h:mm tt", CultureInfo.InvariantCulture).TimeOfDay;
            var hours = (to - from).TotalHours;
            return hours < 0 ? hours + 24 : hours;
        }

        /// <summary>
        /// The moment of a clock time, written as "h:mm tt", in a shift that starts at start; a
        /// time before the start is on the next day.
        /// </summary>
        public static DateTime TimeInShift(DateTime start, string time)
        {
            var moment = DateTime.Parse(start.ToString("MM/dd/yyyy") + " " + time);
            return moment < start ? moment.AddDays(1) : moment;
        }
    }
}
