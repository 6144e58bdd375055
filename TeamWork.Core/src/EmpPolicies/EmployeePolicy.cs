/*
 * Data holders that link an employee to policies over date ranges. Each new PolicyDateRange starts
 * with an empty DateRange, so Dates is non-null until it is replaced.
 */
namespace TeamWork.Core.EmpPolicies
{
    using System.Collections.Generic;

    public class EmployeePolicy
    {
        public int EmployeeId { get; set; }

        public IList<PolicyDateRange> PolicyDates { get; set; }
    }

    public class PolicyDateRange
    {
        public PolicyDateRange()
        {
            Dates = new DateRange();
        }

        public int PolicyId { get; set; }

        public DateRange Dates { get; set; }
    }
}
