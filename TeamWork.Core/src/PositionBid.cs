/*
 * Records one bid with an optional employee id and optional folder, family, job class and FT
 * filters. It adds the matching display names, an enabled flag, a short priority and optional
 * timestamps.
 */
using System;

namespace TeamWork.Core
{
    public class PositionBid : BaseItem
    {
        public int? EmployeeId { get; set; }
        public int? FolderId { get; set; }
        public int? FamilyId { get; set; }
        public int? JobClassId { get; set; }
        public bool? FT { get; set; }

        public string FolderPath { get; set; }
        public string FamilyName { get; set; }
        public string JobName { get; set; }

        public bool Enabled { get; set; }
        public short Priority { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Updated { get; set; }
    }
}
