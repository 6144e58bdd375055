/*
 * One pay period: its id, start and end dates, the pay group's id and name, a day count that is 0
 * until set, and an optional completed flag.
 */
using System;

namespace TeamWork.Core.Time
{
    public class PayPeriodInfo
    {
        public int? PayPeriodId { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public int? PayGroupId { get; set; }

        public string PayGroup { get; set; }

        public int Days { get; set; }

        public bool? Completed { get; set; }

    }
}
