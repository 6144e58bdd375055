/*
 * Extends MgrEmpListItem with values a mass update can carry for each employee: rotation, hour and
 * day limits, pay rate and password. Each value is nullable, so an unset field is distinct from
 * zero.
 */
using System.Text.Json.Serialization;

namespace TeamWork.Core
{
	public class MgrEmpMassUpdateItem : MgrEmpListItem
	{
		public int? RotationId { get; set; }

		public float? MinHours { get; set; }

		public float? DesiredHours { get; set; }

		public float? MaxHours { get; set; }

		public short? MaxDays { get; set; }

		public short? MaxShiftsPerDay { get; set; }

		public float? MaxHoursPerDay { get; set; }

		public decimal? PayRate { get; set; }

		public string Password { get; set; }
	}
}
