/*
 * Rest break settings with a list of BreakLevel entries that the constructor creates empty; Type
 * and State are free-form strings.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class RestBreakPolicy : PolicyComponent
    {
        /// <summary>
        /// HoursRequired and MinutesAdded are non-nullable and read 0 when unset, while Id stays
        /// null.
        /// </summary>
        public class BreakLevel
        {
            public decimal HoursRequired { get; set; }

            public int MinutesAdded { get; set; }

            public int? Id { get; set; }
        }

        public RestBreakPolicy()
        {
            Levels = new List<BreakLevel>();
        }

        public bool? IncludeInOvertime { get; set; }

        public bool? ExcludeWithExtistingBreak { get; set; }

        public string Type { get; set; }

        public bool? SumByDay { get; set; }

        public string State { get; set; }

        public IList<BreakLevel> Levels { get; set; }
    }
}
