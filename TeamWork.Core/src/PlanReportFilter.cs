/*
 * Adds an optional plan id to EnterpriseReportFilter's criteria.
 */
namespace TeamWork.Core
{
    public class PlanReportFilter : EnterpriseReportFilter
    {
        public int? PlanId { get; set; }
    }
}
