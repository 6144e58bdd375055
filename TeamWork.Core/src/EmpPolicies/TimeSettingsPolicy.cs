/*
 * Time entry settings for clock, kiosk and card use, with card week ranges, clock buffers,
 * error-marking flags and break-adding hours. UseLocal is the only non-nullable property here and
 * reads false when unset.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class TimeSettingsPolicy : PolicyComponent
    {
        public bool? Enabled { get; set; }

        //used in v5, added to make outage upgrade easier and automated
        public bool UseLocal { get; set; }

        public bool? Clock { get; set; }
        public bool? Kiosk { get; set; }
        public bool? Card { get; set; }

        public bool? CardHourEntry { get; set; }
        /// <summary>
        /// CardWeekBack and CardWeekForward are nullable ints, and null means unset.
        /// </summary>
        public int? CardWeekBack { get; set; }
        public int? CardWeekForward { get; set; }

        public int? CardAllowSchedule { get; set; }

        public int? ClockRounding { get; set; }
        public int? ClockEarlyBuffer { get; set; }
        public int? ClockLateBuffer { get; set; }
        public bool? ClockMarkErrorEarly { get; set; }
        public bool? ClockMarkErrorLate { get; set; }
        public bool? ClockMarkErrorNoSchedule { get; set; }
        public int? ClockAllowSchedule { get; set; }

        /// <summary>
        /// Both break values are nullable decimals, so fractional hours fit.
        /// </summary>
        public decimal? AddBreakMinHours { get; set; }
        public decimal? AddBreakHours { get; set; }
    }
}
