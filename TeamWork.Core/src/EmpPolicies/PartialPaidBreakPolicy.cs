/*
 * Paid-break settings held as a list of BreakConfig pairs, each with a worked-minutes value and a
 * paid-break-minutes value; the list starts empty.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class PartialPaidBreakPolicy : PolicyComponent
    {
        public class BreakConfig
        {
            /// <summary>
            /// Both ints are non-nullable, so an unset value reads as 0.
            /// </summary>
            public int MinutesWorked { get; set; }
            public int MinutePaidBreak { get; set; }
        }

        public PartialPaidBreakPolicy()
        {
            Config = new List<BreakConfig>();
        }

        public bool? MultiBreak { get; set; }

        public IList<BreakConfig> Config { get; set; }
    }
}
