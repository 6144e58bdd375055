/*
 * Extends BaseShiftFilter with plan and plan-publish ids and an optional date range.
 */
using System;

namespace TeamWork.Core
{
    public class PlanDataFilter : BaseShiftFilter
    {
        public int? PlanId { get; set; }
        public int? PlanPublishId { get; set; }

        public DateTime? DateMin { get; set; }
        public DateTime? DateMax { get; set; }
    }
}
