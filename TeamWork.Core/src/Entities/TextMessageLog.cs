namespace TeamWork.Core.Entities
{
	/// <summary>
	/// A log entry for a text message. It holds the message and sender ids, a context, and the
	/// employee, labor pool, shift, user or groupware item it relates to, along with display names
	/// and timestamps.
	/// </summary>
	public class TextMessageLog
	{
		// Public
		public int? Id { get;  set; }

		public string? MessageId { get;  set; }

		public int? EnterpriseId { get;  set; }

		public int? SenderId { get;  set; }

		public string? Context { get; set; }

		public int? EmployeeId { get; set; }
		
		public int? LaborPoolId { get; set; }

		public int? ShiftId { get; set; }

		public DateTime? Timestamp { get;  set; }

		public int? UserId { get; set; }

		public int? GroupwareItemId { get; set; }

		public string EmpName { get; set; }
		public string MgrName { get; set; }
		public string UserName { get; set; }

		public DateTime? TimestampLocal { get; set; }
	}
}
