/*
 * Clock rounding settings: a start and end grace value for both clock-in and clock-out, and an
 * optional rounding direction for clock in, clock out and transfers.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class ClockRoundingPolicy : PolicyComponent
    {
        public class Grace
        {
            public int? Start { get; set; }
            public int? End { get; set; }
        }

        /// <summary>
        /// Members are numbered from 1, so no member has the value 0, and an unset direction is
        /// carried as null on the nullable properties.
        /// </summary>
        public enum RoundingDirection
        {
            Down = 1,
            Mid = 2,
            Up = 3,
        }

        /// <summary>
        /// Both Grace objects are created here, so InGrace.Start and OutGrace.End can be read
        /// without a null check.
        /// </summary>
        public ClockRoundingPolicy()
        {
            InGrace = new Grace();
            OutGrace = new Grace();
        }

        public Grace InGrace { get; set; }
        public Grace OutGrace { get; set; }

        public RoundingDirection? ClockIn { get; set; }
        public RoundingDirection? ClockOut { get; set; }
        public RoundingDirection? TransferRounding { get; set; }
    }
}
