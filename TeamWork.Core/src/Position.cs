/*
 * Describes a position on top of BaseItem, pairing folder, job class and job family ids with their
 * names. It adds work measures, head counts and an optional start and end.
 */
using System;

namespace TeamWork.Core
{
    public class Position : BaseItem
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public int? FolderId { get; set; }
        public string FolderName { get; set; }
        public int? JobClassId { get; set; }
        public string JobClassName { get; set; }
        public int? JobFamilyId { get; set; }
        public string JobFamilyName { get; set; }
        public double? FTE { get; set; }
        public bool? FT { get; set; }
        public string WorkPeriod { get; set; }
        public double? WorkHours { get; set; }
        public int? HeadCount { get; set; }
        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }

        public int? HeadCountFilled { get; set; }
        /// <summary>
        /// Null when either count is missing, and otherwise the plain difference, which can go
        /// negative. For example, HeadCount 5 with HeadCountFilled 7 gives -2, and HeadCount 5 with
        /// null filled gives null.
        /// </summary>
        public int? HeadCountAvailable =>
            HeadCount.HasValue && HeadCountFilled.HasValue ?
                HeadCount - HeadCountFilled : null;
    }
}
