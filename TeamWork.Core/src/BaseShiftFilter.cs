/*
 * Holds shift query criteria as data only. Most dimensions come as a single optional id, an id
 * list and, for business, station, employee and client, an integer-keyed string dictionary of UDF
 * values.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class BaseShiftFilter
    {
        /// <summary>
        /// This is the only collection created up front. Every other list and dictionary here
        /// starts null, so code reading them must handle null.
        /// </summary>
        public List<int> ShiftIds = new List<int>();
        public BaseShiftFilter()
        {
        }
        public int? EnterpriseId { get; set; }
        public int? FolderId { get; set; }
        public int? DefaultFolderId { get; set; }
        public int? BusinessId { get; set; }
        public List<int> BusinessIdList { get; set; }

        /// <summary>
        /// Keyed by integer with string values; stays null until assigned.
        /// </summary>
        public Dictionary<int, string> BusinessUdfs { get; set; }
        public int? DayId { get; set; }
        public int? StationId { get; set; }
        public List<int> StationIdList { get; set; }

        public Dictionary<int, string> StationUdfs { get; set; }
        public int? LocalStationId { get; set; }
        public List<int> LocalStationIdList { get; set; }
        public int? EmployeeId { get; set; }
        public List<int> EmployeeIdList { get; set; }
        public Dictionary<int, string> EmployeeUdfs { get; set; }
        public int? LocalEmployeeId { get; set; }
        public List<int> LocalEmployeeIdList { get; set; }

        /// <summary>
        /// Crew is one string, Crews is a list of strings and CrewList is a list of integers, each
        /// set on its own.
        /// </summary>
        public string Crew { get; set; }
        public List<string> Crews { get; set; }
        public List<int> CrewList { get; set; }

        public int? LaborPoolId { get; set; }
        public List<int> LaborPoolIdList { get; set; }

        public string ShiftGroup { get; set; }
        public List<string> ShiftGroups { get; set; }

        public int? ClientId { get; set; }
        public List<int> ClientIdList { get; set; }
        public Dictionary<int, string> ClientUdfs { get; set; }

        public int? RouteId { get; set; }
        /// <summary>
        /// Nullable flags keep three states: true, false or not set.
        /// </summary>
        public bool? IsAssigned { get; set; }
        public bool? IsActive { get; set; }

        public bool? IsPublished { get; set; }
    }
}
