/*
 * Hiring request data built from an application: a start date, lists of location and station ids,
 * an optional policy id, a skill level, an int copy-availability value and an optional duplicate
 * employee id.
 */
namespace TeamWork.Core.Recruiting
{
    using System;
    using System.Collections.Generic;

    public  class HireApplicant
    {
        public int ApplicationId { get; set; }

        public int CopyAvailability { get; set; }

        public DateTime StartDate { get; set; }

        public List<int> LocationIds { get; set; }

        public int? PolicyId { get; set; }

        public int SkillLevel { get; set; }

        public List<int> StationIds { get; set; }

        public int? DuplicateEmployeeId { get; set; }
    }
}
