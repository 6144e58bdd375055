/*
 * Holds one survey target's settings as flat fields: location and station id strings, survey
 * reference, tally and time-filter strings, rounding and merge flags. It also holds related
 * collections and the employee UDF string. EmpUdfList turns EmpUdfs, a string of "key=value" pairs
 * joined by '&', into a dictionary and caches it. Assigning EmpUdfList writes the string back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeamWork.Core.Entities
{
    public class SurveyTarget
    {
        public int? Id { get; set; }
        public int? EnterpriseId { get; set; }
        public string Name { get; set; }
        public string LocIds { get; set; }
        public string StnIds { get; set; }
        public int? SurveyId { get; set; }
        public string SurveyName { get; set; }
        public string DataTally { get; set; }
        public string TimeFilter { get; set; }
        public string HeadsTally { get; set; }
        public bool? Enabled { get; set; }
        public decimal? RoundAt { get; set; }
        public string EmpUdfs { get; set; }
        public bool? MergeLocs { get; set; }

        /// <summary>
        /// Cache for EmpUdfList; it is built only while null, so assigning EmpUdfs after the first
        /// read leaves the cached dictionary unchanged.
        /// </summary>
        protected Dictionary<string, string> _empUdfList;
        public Dictionary<string, string> EmpUdfList
        {
            get
            {
                if (_empUdfList == null)
                {
                    // An empty or null EmpUdfs yields ten keys, Udf1 to Udf10, each with an empty
                    // value.
                    if (string.IsNullOrEmpty(EmpUdfs))
                    {
                        _empUdfList = new Dictionary<string, string>();
                        for (var i = 1; i <= 10; i++)
                        {
                            _empUdfList.Add("Udf"+i, "");
                        }
                    }
                    else
                    {
                        // Example: "Udf1=A & Udf3=B" gives {Udf1: "A", Udf3: "B"} after trimming;
                        // every pair needs an '=' and keys must be distinct, or this throws.
                        _empUdfList = EmpUdfs.Split('&')
                            .Select(x => x.Split('='))
                            .ToDictionary(key => key[0].Trim(), value => value[1].Trim());
                    }
                }
                return _empUdfList;
            }
            set
            {
                _empUdfList = value;
                EmpUdfs = "";
                // Entries with null or empty values are dropped, so {Udf1: "A", Udf2: "", Udf3:
                // "B"} becomes "Udf1=A&Udf3=B" and the default ten-key dictionary becomes "".
                foreach (var udf in _empUdfList.Keys)
                {
                    if (!string.IsNullOrEmpty(_empUdfList[udf]))
                    {
                        if (EmpUdfs != "")
                        {
                            EmpUdfs += "&";
                        }
                        EmpUdfs += udf + "=" + _empUdfList[udf];
                    }
                }
            }
        }

        /// <summary>
        /// Only Locations and Stations get empty lists here; Survey, DayResults and Spans stay null
        /// until assigned.
        /// </summary>
        public SurveyTarget()
        {
            Locations = new List<Business>();
            Stations = new List<Station>();
        }

        public List<Business> Locations { get; set; }
        public List<Station> Stations { get; set; }
        public Survey Survey { get; set; }
        public List<TargetHeads> DayResults { get; set; }
        public List<SurveyTargetSpan> Spans { get; set; }

        public int? LocId { get; set; }
        public string LocName { get; set; }
    }
}
