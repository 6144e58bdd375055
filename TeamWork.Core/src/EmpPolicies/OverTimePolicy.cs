/*
 * Overtime settings with a nested CustomOverTime that holds two CustomLimits blocks. The
 * constructors build Custom and both of its blocks, so Custom.Consecutive.WeekMaxHours can be read
 * on a new object without null checks.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class OverTimePolicy : PolicyComponent
    {
        public class CustomOverTime
        {
            public CustomOverTime()
            {
                Custom = new CustomLimits();
                Consecutive = new CustomLimits();
            }

            public CustomLimits Custom { get; set; }
            public CustomLimits Consecutive { get; set; }
            public bool? UseNevadaStartOfDayRule { get; set; }
        }

        /// <summary>
        /// Day and week hour values are nullable decimals, so fractional hours such as 7.5 fit and
        /// null means not set.
        /// </summary>
        public class CustomLimits
        {
            public int? MaxDays { get; set; }
            public decimal? DayMaxHours { get; set; }
            public decimal? DayPremiumHours { get; set; }

            public decimal? WeekMaxHours { get; set; }
            public decimal? WeekPremiumHours { get; set; }
        }

        public OverTimePolicy()
        {
            Custom = new CustomOverTime();
        }

        /// <summary>
        /// RuleType, FLSAState and BreakPlacement are plain nullable integers, not enums.
        /// </summary>
        public int? RuleType { get; set; }
        public int? FLSAState { get; set; }
        public bool? ExemptNevadaStartOfDayFLSA { get; set; }

        public CustomOverTime Custom { get; set; }

        public int? BreakPlacement { get; set; }

        //used for v6 and v5 if on v7
        public string State { get; set; }
    }
}
