/*
 * Two holders: one pairs a policy id and a date range with a Policy, and the other pairs raw Data
 * text with a Policy.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class PolicyDates
    {
        public int PolicyId { get; set; }

        public DateRange Dates { get; set; }

        public Policy Policy { get; set; }
    }

    public class PolicyBag
    {
        public string Data { get; set; }

        public Policy Policy { get; set; }
    }
}
