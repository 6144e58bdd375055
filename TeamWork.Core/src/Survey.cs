/*
 * Carries a survey submission. SurveyPOST holds the survey id, an optional status, optional links
 * to an employee, business, shift, client, person and job posting, dates, a note, a save-partial
 * flag and the answer items. SurveyPOSTItem holds one answer as a string id and value.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TeamWork.Core
{
    public class SurveyPOST
    {
        public int? Id { get; set; }
        public int SurveyId { get; set; }
        public int? Status { get; set; }
        public int? EmployeeId { get; set; }
        public int? BusinessId { get; set; }
        public int? ShiftId { get; set; }
        public int? ClientId { get; set; }
        public string Note { get; set; }
        public DateTime? Timestamp { get; set; }
        public DateTime? EffStart { get; set; }
        public DateTime? EffEnd { get; set; }
        public List<SurveyPOSTItem> Items { get; set; }
        public bool SavePartial { get; set; }
        public int? PersonId { get; set; }
        public int? JobPostingId { get; set; }
    }
    
    public class SurveyPOSTItem
    {
        public string Id { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// ItemId takes the first run of digits in Id, so an Id of "item12" gives 12. An Id with no
        /// digits gives an empty match and Convert.ToInt32 throws a FormatException, a null Id
        /// makes Regex.Match throw, and a digit run too large for an int overflows.
        /// </summary>
        public int ItemId
        {
            get
            {
                string numPart = Regex.Match(Id, @"\d+").Value;
                return Convert.ToInt32(numPart);
            }
        }
    }
}
