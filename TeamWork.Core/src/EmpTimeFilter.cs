/*
 * Holds optional criteria for selecting employee time records. Nullable members stay null when
 * unset, DateMin and DateMax give a date window, and EventIds can name several events at once.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class EmpTimeFilter
    {
        public int? EnterpriseId { get; set; }
        public int? EmployeId { get; set; }
        public int? ShiftId { get; set; }
        public int? EventId { get; set; }
        public List<int?> EventIds { get; set; }
        public int? TimeId { get; set; }
        public bool? IsOn { get; set; }
        public bool? IsError { get; set; }
        public bool? IsCard { get; set; }

        public DateTime? DateMin { get; set; }
        public DateTime? DateMax { get; set; }

        /// <summary>
        /// This is the only non-nullable member, so it is false unless set.
        /// </summary>
        public bool MatchEventEmployee { get; set; }
    }
}
