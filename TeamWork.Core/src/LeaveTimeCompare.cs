/*
 * Puts one employee's leave entry on a date next to the day, scheduled and time entry hours
 * matched to it. The class computes nothing, so TimeError holds whatever the filler sets.
 */
using System;

namespace TeamWork.Core
{
    public class LeaveTimeCompare
    {
        public int EmployeeId { get; set; }
        public int LeaveEntryId { get; set; }
        public int TimeTaskId { get; set; }
        public double? LeaveHours { get; set; }
        public DateTime Date { get; set; }

        public int? LeaveHoursId { get; set; }
        public double? DayHours { get; set; }
        public double? SchHours { get; set; }
        public double? TimeEntryId { get; set; }
        public double? TimeEntryHours { get; set; }
        public bool TimeError { get; set; }
    }
}
