namespace TeamWork.Core.Entities
{
	/// <summary>
	/// Counts of logon attempts and successes, with optional first and last attempt times.
	/// </summary>
	public class LogonStats
	{
        public int Attempts { get; set; }
		public int Successes { get; set; }
		public DateTime? FirstAttempt { get; set; }
		public DateTime? LastAttempt { get; set; }
	}
}
