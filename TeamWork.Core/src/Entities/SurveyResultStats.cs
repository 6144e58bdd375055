namespace TeamWork.Core.Entities
{
	/// <summary>
	/// For one survey result, the number of status changes and the first or last time of each
	/// approval or decline step, each of which may be null.
	/// </summary>
	public class SurveyResultStats
	{
        public int SurveyResultId { get; set; }
		public int StatusChangeCount { get; set; }
		public DateTime? FirstEmpApproved { get; set; }
		public DateTime? LastEmpApproved { get; set; }
		public DateTime? FirstOrgDeclined { get; set; }
		public DateTime? LastOrgDeclined { get; set; }
		public DateTime? LastOrgApproved { get; set; }
		public DateTime? LastOrgApprovedFinal { get; set; }
	}
}
