/*
 * Holds an employee's scheduling limits and an edit flag. Each limit is nullable so it can be left
 * unset.
 */
namespace TeamWork.Core
{
	public class EmpScheduleSettings  
	{
		public bool CanEdit { get; set; }

		public int Id { get; set; }

		public float? MinHours { get; set; }

		public float? MaxHours { get; set; }

		/// <summary>
		/// MaxDays and MaxShiftsPerDay are whole counts stored as short, while the hour limits are
		/// float and can hold fractions.
		/// </summary>
		public short? MaxDays { get; set; }

		public short? MaxShiftsPerDay { get; set; }

		public float? MaxHoursPerDay { get; set; }

		public float? DesiredHours { get; set; }

	}
}
