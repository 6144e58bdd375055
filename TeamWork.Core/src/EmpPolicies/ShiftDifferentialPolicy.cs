/*
 * Shift differential settings: a list of Limit windows that starts empty, each with a minute
 * range, an HourType to apply, and a choice of days, plus an optional default HourType.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class ShiftDifferentialPolicy : PolicyComponent
    {
        /// <summary>
        /// Days can be held two ways, as the Weekdays list and as seven bools, and nothing in this
        /// class keeps the two in step. Weekdays is not created, so it is null until set. This
        /// Limit is a separate type from AttendancePolicy.Limit.
        /// </summary>
        public class Limit
        {
            public IList<DayOfWeek> Weekdays { get; set; }
            public int StartMinute { get; set; }
            public int EndMinute { get; set; }
            public HourType Diff { get; set; }
            public bool Holiday { get; set; }
            public bool Sunday { get; set; }
            public bool Monday { get; set; }
            public bool Tuesday { get; set; }
            public bool Wednesday { get; set; }
            public bool Thursday { get; set; }
            public bool Friday { get; set; }
            public bool Saturday { get; set; }
            public int? Id { get; set; }
        }

        public ShiftDifferentialPolicy()
        {
            Limits = new List<Limit>();
        }

        public IList<Limit> Limits { get; set; }
        public bool? Enabled { get; set; }
        public bool? UseLocation { get; set; }

        public HourType? DefaultDiff { get; set; }
        public bool? MarkOvertimeAsDefault { get; set; }
    }
}
