/*
 * Holds criteria for selecting leave quotas. EnterpriseId is a plain int, so it is 0 unless set,
 * while every other member is nullable.
 */
using System;

namespace TeamWork.Core
{
    public class LeaveQuotaFilter
    {
        public int EnterpriseId { get; set; }
        public int? QuotaTypeId { get; set; }
        public int? LeaveTypeId { get; set; }
        public int? EmployeeId { get; set; }

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        public int? TourSetId { get; set; }

        public int? BusinessId { get; set; }


        public bool? CheckOnly { get; set; }
    }
}
