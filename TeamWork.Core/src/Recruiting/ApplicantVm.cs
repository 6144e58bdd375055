/*
 * View model of six flags that choose which applicant sections to show: info, status,
 * availability, applications, documents and others. Each flag is false until set.
 */
namespace TeamWork.Core.Recruiting
{
    public class ApplicantVm
    {
        public ApplicantVm()
        {
        }

        public bool ShowInfo { get; set; }

        public bool ShowStatus { get; set; }

        public bool ShowAvail { get; set; }

        public bool ShowApplications { get; set; }

        public bool ShowDocuments { get; set; }

        public bool ShowOthers { get; set; }
    }
}
