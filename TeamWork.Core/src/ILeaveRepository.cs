/*
 * Reads leave audit rows and per-employee leave counts over a date range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeamWork.Core
{
    public interface ILeaveRepository
    {
        List<LeaveAuditRow> GetAudits(int id);
        /// <summary>
        /// Every filter after utcEnd defaults to null, and the range is given in UTC.
        /// </summary>
        List<LeaveAuditRow> GetAudits(DateTime utcStart, DateTime utcEnd, string action = null, string nameBy = null, string nameFor = null, int? employeeId = null, int? status = null);
        /// <summary>
        /// includedRequests is false unless the caller passes true.
        /// </summary>
        List<SwapboardCount> EmpLeaveCounts(int employeeId, DateTime from, DateTime to, bool includedRequests = false);
    }
}
