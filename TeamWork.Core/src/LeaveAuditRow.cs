/*
 * Row for leave audits on top of AuditRow: an employee, an optional date span, float hours, leave
 * type text, and a status held both as an enum and as a string.
 */
using System;

namespace TeamWork.Core
{
    public class LeaveAuditRow : AuditRow
    {
        public int Id { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }

        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }
        public float? Hours { get; set; }
        public string LeaveType { get; set; }

        public LeaveStatusType? StatusType { get; set; }

        public string StatusTypeString { get; set; }
    }
}
