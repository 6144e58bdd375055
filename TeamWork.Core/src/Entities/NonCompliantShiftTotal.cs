namespace TeamWork.Core.Entities
{
	/// <summary>
	/// One row pairing a business, employee and location with an optional count and shift id.
	/// </summary>
	public class NonCompliantShiftTotal
	{
		public int BusinessId { get; set; }
		public string Employee { get; set; }
		public int EmployeeId { get; set; }
		public string Location { get; set; }
		public int? Count { get; set; }
		public int? ShiftId { get; set; }
	}
}
