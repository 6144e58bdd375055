/*
 * Records when and by whom time was approved, with an optional date and name for when the approval
 * was broken.
 */
using System;

namespace TeamWork.Core.Time
{
    public class TimeApproval
    {
        public int Id { get; set; }

        public DateTime ApprovedDate { get; set; }

        public string Name { get; set; }

        public DateTime? BrokenDate { get; set; }

        public string BrokenBy { get; set; }
    }
}
