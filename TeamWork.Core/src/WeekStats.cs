using System;

namespace TeamWork.Core
{
    /// <summary>
    /// A class used to enumerate and analyze Availability weeks.
    /// </summary>
    public class WeekStats
    {
        /// <summary>
        /// The week start date 
        /// </summary>
        public DateTime Date;
        /// <summary>
        /// The availability ID for that week.
        /// </summary>
        public int Id = 0;
        /// <summary>
        /// The hours that employee is available for that week.
        /// </summary>
        public double Hours = 0;

        /// <summary>
        /// The number of shifts offered in that week.
        /// </summary>
        public int Shifts = 0;

        /// <summary>
        /// The number of days the employee has chosen to work in that week.
        /// </summary>
        public int Days = 0;

        /// <summary>
        /// The max hours defined by the schedule settings      
        /// </summary>
        public double MaxHours = 168.0;

        /// <summary>
        /// The max days defined by the schedule settings
        /// </summary>
        public int MaxDays = 7;
    }

}
