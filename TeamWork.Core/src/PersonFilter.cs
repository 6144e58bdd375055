/*
 * Holds criteria for selecting people by name, login or external-id text, job posting, survey,
 * application and status codes, user-defined fields, survey answers and availability.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class PersonFilter
    {
        public string LastNameLike { get; set; }
        public string LoginIdLike { get; set; }
        public string ExternalIdLike { get; set; }

        public int? JobPostingId { get; set; }

        public int? SurveyId { get; set; }
        public int? ApplicationStatusCode { get; set; }
        public int? ApplicantStatus { get; set; }
        public int? EmployeeStatus { get; set; }


        /// <summary>
        /// These three collections start empty rather than null, so callers can add to them
        /// directly.
        /// </summary>
        public Dictionary<int, string> Udfs = new Dictionary<int, string>();
        public List<SurveyItemFilter> SurveyFilter = new List<SurveyItemFilter>();
        public List<AvailTimeSlot> AvailabilityFilter = new List<AvailTimeSlot>();
    }
}
