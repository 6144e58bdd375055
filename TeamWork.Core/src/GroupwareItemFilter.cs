/*
 * Holds criteria for selecting groupware items. The three id lists start empty, and the Set
 * methods replace them with values parsed from text.
 */
using System;
using System.Collections.Generic;
using TeamWork.Core.Enums;

namespace TeamWork.Core
{
    public class GroupwareItemFilter
    {
        /// <summary>
        /// EnterpriseId, TargetTypeId and TargetId are plain ints, so each is 0 when unset.
        /// </summary>
        public int EnterpriseId;

        public List<int> BusinessIdList = new List<int>();
        public List<int> FolderIdList = new List<int>();
        public List<int> StationIdList = new List<int>();

        public int TargetTypeId;
        public int TargetId;

        public int? systemId;
        public GroupWareSystemType systemTypeId;


        public DateTime? DateStart;
        public DateTime? DateEnd;
        public DateTime? DateNow;


        public bool? IsAlert { get; set; }

        public bool? Visible { get; set; }

        /// <summary>
        /// Replaces BusinessIdList with whatever ValueUtility.ConvertToList&lt;int&gt; yields for
        /// csv. The old list is discarded, not merged.
        /// </summary>
        public void SetBusinessIdList(string csv)
        {
            BusinessIdList = ValueUtility.ConvertToList<int>(csv);
        }

        public void SetFolderIdList(string csv)
        {
            FolderIdList = ValueUtility.ConvertToList<int>(csv);
        }

        public void SetStationIdList(string csv)
        {
            StationIdList = ValueUtility.ConvertToList<int>(csv);
        }

    }
}
