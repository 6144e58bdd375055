/*
 * Summary of one application: its survey and job posting ids and names, its result and status ids
 * with the status text, and its submission time. Every field is optional.
 */
namespace TeamWork.Core.Recruiting
{
    using System;

    public class Application
    {
        public Nullable<int> SurveyId { get; set; }

        public string ApplicationName { get; set; }

        public Nullable<int> JobPostingId { get; set; }

        public string JobPostingName { get; set; }

        public Nullable<int> ResultId { get; set; }

        public Nullable<int> StatusId { get; set; }

        public string StatusText { get; set; }

        public Nullable<System.DateTime> Submitted { get; set; }

    }
}
