/*
 * Holds report criteria: an optional date range, twenty station and six employee text fields, an
 * employee active flag, and station and employee id lists. The two read-only flags derive from
 * those values, so callers can ask whether any station or employee criterion is set instead of
 * checking each field. Both id lists start empty.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class BaseReportFilter
    {
        /// <summary>
        /// Optional date bounds; nothing in this class checks that DateMin comes before DateMax.
        /// </summary>
        public DateTime? DateMin { get; set; }
        public DateTime? DateMax { get; set; }
        /// <summary>
        /// Any one of these twenty fields being non-null and non-empty makes FilteredByStation
        /// true. A value of only spaces still counts as set, because the check is IsNullOrEmpty.
        /// </summary>
        public string StationUDF1 { get; set; }
        public string StationUDF2 { get; set; }
        public string StationUDF3 { get; set; }
        public string StationUDF4 { get; set; }
        public string StationUDF5 { get; set; }
        public string StationUDF6 { get; set; }
        public string StationUDF7 { get; set; }
        public string StationUDF8 { get; set; }
        public string StationUDF9 { get; set; }
        public string StationUDF10 { get; set; }
        public string StationUDF11 { get; set; }
        public string StationUDF12 { get; set; }
        public string StationUDF13 { get; set; }
        public string StationUDF14 { get; set; }
        public string StationUDF15 { get; set; }
        public string StationUDF16 { get; set; }
        public string StationUDF17 { get; set; }
        public string StationUDF18 { get; set; }
        public string StationUDF19 { get; set; }
        public string StationUDF20 { get; set; }

        /// <summary>
        /// StationIdList is checked first, then StationUDF1 through StationUDF20. For example, an
        /// empty list with StationUDF3 = "North" gives true, while an empty list with every UDF
        /// null or "" gives false. StationIdList must not be null here, because its Count is read
        /// directly.
        /// </summary>
        public bool FilteredByStation
        {
            get
            {
                if (StationIdList.Count > 0 ||
                    !string.IsNullOrEmpty(StationUDF1) || 
                    !string.IsNullOrEmpty(StationUDF2) || 
                    !string.IsNullOrEmpty(StationUDF3) || 
                    !string.IsNullOrEmpty(StationUDF4) || 
                    !string.IsNullOrEmpty(StationUDF5) || 
                    !string.IsNullOrEmpty(StationUDF6) || 
                    !string.IsNullOrEmpty(StationUDF7) || 
                    !string.IsNullOrEmpty(StationUDF8) || 
                    !string.IsNullOrEmpty(StationUDF9) || 
                    !string.IsNullOrEmpty(StationUDF10) || 
                    !string.IsNullOrEmpty(StationUDF11) || 
                    !string.IsNullOrEmpty(StationUDF12) || 
                    !string.IsNullOrEmpty(StationUDF13) || 
                    !string.IsNullOrEmpty(StationUDF14) || 
                    !string.IsNullOrEmpty(StationUDF15) || 
                    !string.IsNullOrEmpty(StationUDF16) || 
                    !string.IsNullOrEmpty(StationUDF17) || 
                    !string.IsNullOrEmpty(StationUDF18) || 
                    !string.IsNullOrEmpty(StationUDF19) || 
                    !string.IsNullOrEmpty(StationUDF20))
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Public field that starts as an empty list, so FilteredByStation can read Count until a
        /// caller replaces it.
        /// </summary>
        public List<int> StationIdList = new List<int>();
        public string EmployeeUDF1 { get; set; }
        public string EmployeeUDF2 { get; set; }
        public string EmployeeUDF3 { get; set; }
        public string EmployeeUDF4 { get; set; }
        public string EmployeeUDF5 { get; set; }
        public string EmployeeUDF6 { get; set; }
        /// <summary>
        /// Null leaves this out of FilteredByEmployee; either true or false counts as an employee
        /// criterion.
        /// </summary>
        public bool? EmployeeIsActive { get; set; }

        /// <summary>
        /// True when EmployeeIdList has entries, any of EmployeeUDF1–6 is non-empty, or
        /// EmployeeIsActive has a value. For example, no ids, no UDFs and EmployeeIsActive = false
        /// still gives true.
        /// </summary>
        public bool FilteredByEmployee
        {
            get
            {
                if (EmployeeIdList.Count > 0 ||
                    !string.IsNullOrEmpty(EmployeeUDF1) || 
                    !string.IsNullOrEmpty(EmployeeUDF2) || 
                    !string.IsNullOrEmpty(EmployeeUDF3) || 
                    !string.IsNullOrEmpty(EmployeeUDF4) || 
                    !string.IsNullOrEmpty(EmployeeUDF5) || 
                    !string.IsNullOrEmpty(EmployeeUDF6) || 
                    EmployeeIsActive != null)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Public field that starts empty; FilteredByEmployee reads its Count, so it must not be
        /// set to null.
        /// </summary>
        public List<int> EmployeeIdList = new List<int>();

        /// <summary>
        /// Counts toward neither FilteredByStation nor FilteredByEmployee.
        /// </summary>
        public bool? IsAssigned { get; set; }
    }
}
