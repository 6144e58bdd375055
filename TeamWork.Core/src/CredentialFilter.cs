/*
 * Holds credential query criteria: scope ids, min/max date pairs for effective end, due, completed
 * and approved, status flags, and id and type selectors, with no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class CredentialFilter
    {
        public int? EnterpriseId { get; set; }
        public int? BusinessId { get; set; }
        public int? EmployeeId { get; set; }
        public int? StationId { get; set; }
        public int? TourSetId { get; set; }
        public DateTime? EffectiveOnDate { get; set; }
        public DateTime? EmployeeTermDate { get; set; }
        public DateTime? EffectiveEndMin { get; set; }
        public DateTime? EffectiveEndMax { get; set; }
        public DateTime? DueMin { get; set; }
        public DateTime? DueMax { get; set; }
        public DateTime? CompletedMin { get; set; }
        public DateTime? CompletedMax { get; set; }
        public DateTime? ApprovedMin { get; set; }
        public DateTime? ApprovedMax { get; set; }
        /// <summary>
        /// These three status flags are plain bools that default to false, so they cannot be left
        /// unset, unlike the nullable EmpAssign.
        /// </summary>
        public bool IsPending { get; set; }
        public bool IsComplete { get; set; }
        public bool IsRejected { get; set; }
        public string CredentialTypeCode { get; set; }
        public int? CredentialId { get; set; }
        /// <summary>
        /// Starts null until a caller assigns a list.
        /// </summary>
        public List<int> EmployeeCredentialIds { get; set; }
        public bool? EmpAssign { get; set; }
        public int? ProgramId { get; set; }

        /// <summary>
        /// Plain bool that defaults to false when not set.
        /// </summary>
        public bool SelectAttachementCounts { get; set; }
    }
}
