/*
 * Holds business query criteria: scope ids, flags, an active-on date, name and external-id
 * patterns, UDF values and an id list.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class BusinessFilter
    {
        public int? EnterpriseId { get; set; }
        public int? FolderId { get; set; }
        public int? UserId { get; set; }
        public bool? IsEnabled { get; set; }
        public DateTime? IsActiveOnDate { get; set; }
        public bool? IsDeployed { get; set; }
        public string NameLike { get; set; }
        public string ExternalIdLike { get; set; }
        /// <summary>
        /// Starts as an empty dictionary, unlike BusinessIdList, which stays null until assigned.
        /// </summary>
        public Dictionary<int, string> Udfs = new Dictionary<int, string>();

        public List<int> BusinessIdList { get; set; }
        public int? StationId { get; set; }
    }
}
