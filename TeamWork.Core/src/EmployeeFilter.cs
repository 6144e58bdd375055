/*
 * Holds optional criteria for selecting employees by enterprise, business, folder, station, active
 * or pending state, dates, name or external-id text, user-defined fields, agreement, policy, crew,
 * labor pool and id lists.
 */
using System;
using System.Collections.Generic;


namespace TeamWork.Core
{
    public class EmployeeFilter
    {
        public int? EnterpriseId { get; set; }

        public int? BusinessId { get; set; }
        /// <summary>
        /// DefaultBusinessId is a public field rather than a property, unlike the members around
        /// it.
        /// </summary>
        public int? DefaultBusinessId;

        public int? FolderId { get; set; }
        public int? SkilledAtStationId { get; set; }

        public bool? IsActive { get; set; }
        public bool? IsPending { get; set; }

        public DateTime? IsActiveOnDate { get; set; }

        public DateRange IsActiveOn { get; set; }

        public string LastNameLike { get; set; }
        public string ExternalIdLike { get; set; }
        public string UserName { get; set; }

        public IList<string> ExternalIdList { get; set; }

        public int? PositionId { get; set; }

        /// <summary>
        /// Both maps are keyed by int with string values, and both start empty rather than null
        /// unless a caller reassigns them.
        /// </summary>
        public IDictionary<int, string> Udfs = new Dictionary<int, string>();
        public IDictionary<int, string> UdfsLike = new Dictionary<int, string>();

        public int? AgreementId { get; set; }

        public bool? HasEmpPolicy { get; set; }

        public int? PolicyId { get; set; }

        public string LocalCrew { get; set; }
        public int? LaborPoolId { get; set; }

        public IList<int> EmployeeIdList { get; set; }

        public IList<int> BusinessIdList { get; set; }

        public DateTime? Updated { get; set; }

    }
}
