/*
 * Groups a list of ShiftUpdate entries with an optional employee, station and day id.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
	public class ShiftPaste
	{
		public int? EmployeeId { get; set; }

		public int? StationId { get; set; }
		public int? DayId { get; set; }

		public List<ShiftUpdate> Shifts { get; set; }
    }
}
