/*
 * Holds optional criteria for selecting leave records by enterprise, folder, businesses, date
 * window, request status, grant state, leave type, employees, crew, user-defined fields and labor
 * pools.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class LeaveFilter
    {
        public int? EnterpriseId { get; set; }
        public int? FolderId { get; set; }

        public int? DefaultFolderId { get; set; }

        /// <summary>
        /// Unlike filters that initialise their lists, this list and the others here are null until
        /// assigned.
        /// </summary>
        public List<int> BusinessIdList { get; set; }

        public DateTime? DateMin { get; set; }
        public DateTime? DateMax { get; set; }

        public short? RequestStatus { get; set; }
        public bool? IsGranted { get; set; }

        public bool? LeaveTypeIsScheduled { get; set; }
        public int? LeaveTypeId { get; set; }

        public int? EmployeesAtBusinessId { get; set; }
        public int? EmployeeId { get; set; }
        public int? EmployeesAtLeaveCalendar { get; set; }

        public bool? IncludeShift { get; set; }

        public bool? LeaveTypeHasTime { get; set; }

        public List<int> EmployeeIdList { get; set; }

        public string Crew { get; set; }

        /// <summary>
        /// The business and employee user-defined-field maps are keyed by int with string values,
        /// and each is null until assigned.
        /// </summary>
        public Dictionary<int, string> BusinessUdfs { get; set; }

        public Dictionary<int, string> EmployeeUdfs { get; set; }

        public List<int> LaborPoolIdList { get; set; }
    }
}
