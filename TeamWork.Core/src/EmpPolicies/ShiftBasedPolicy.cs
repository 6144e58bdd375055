/*
 * Shift-based settings: a list of Shift windows that starts empty, plus per-day and per-week shift
 * counts and daily and weekly overtime thresholds.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class ShiftBasedPolicy : PolicyComponent
    {
        /// <summary>
        /// Start and end are integer minute values, and both type fields are nullable HourType
        /// values.
        /// </summary>
        public class Shift
        {
            public int? StartMinutes { get; set; }
            public int? EndMinutes { get; set; }
            public HourType? Type { get; set; }
            public HourType? HolidayType { get; set; }
        }

        public ShiftBasedPolicy()
        {
            Shifts = new List<Shift>();
        }

        public int? BufferMinutes { get; set; }
        public int? ShiftsPerDay { get; set; }

        public int? ShiftsPerWeek { get; set; }

        public decimal? DailyOvertime { get; set; }
        public decimal? WeeklyOvertime { get; set; }

        public IList<Shift> Shifts { get; set; }
    }
}
