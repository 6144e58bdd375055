/*
 * Carries an employee's leave requests and accrual balances, with an edit flag, a leave-management
 * flag and the account time zone string.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
	public class EmpLeave  
	{
		public bool CanEdit { get; set; }

		public bool IsLeaveManagement { get; set; }

		public string AccountTimeZone { get; set; }

		public List<LeaveRequest> Requests { get; set; }

		public List<AccrualBalance> Accruals { get; set; }

	}
}
