/*
 * Describes a rotation: id, name, optional start date, a Days value, an employee count, its day
 * pattern entries and its assigned employees.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class MgrEmpRotation
    {
		/// <summary>
		/// Creates both lists empty, so callers can add entries without checking for null.
		/// </summary>
		public MgrEmpRotation()
        {
            DayPattern = new List<MgrEmpRotationPattern>();
			AssignedEmployees = new List<BaseItem>();
        }
		public int? Id { get; set; }

		public string Name { get; set; }

		public System.DateTime? StartDate { get; set; }

		public int? Days { get; set; }

        public int? EmployeeCount { get; set; }

		public List<MgrEmpRotationPattern> DayPattern { get; set; }

		public List<BaseItem> AssignedEmployees { get; set; }
	}
}
