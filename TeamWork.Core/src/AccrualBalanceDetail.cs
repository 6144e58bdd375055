/*
 * Carries one accrual detail entry as plain settable properties: a log type id and name, start,
 * end and created times, and double amount and balance values, with no logic.
 */
using System;

namespace TeamWork.Core
{
    public class AccrualBalanceDetail
    {
        public int AccrualBalanceDetailId { get; set; }
        public int LogTypeId { get; set; }
        public string LogTypeName { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public DateTime Created { get; set; }
        public double Amount { get; set; }
        public double Balance { get; set; }
    }
}
