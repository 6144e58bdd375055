/*
 * Describes one shift change: an optional copy id, target employee, station and day, an int-typed
 * Date and two split times.
 */
using System;

namespace TeamWork.Core
{
	public class ShiftUpdate
	{
		public int? CopyId { get; set; }

		public int? EmployeeId { get; set; }
		public int? StationId { get; set; }
		public int? DayId { get; set; }
		public int? Date { get; set; }
		public DateTime? Split1 { get; set; }
		public DateTime? Split2 { get; set; }
	}
}
