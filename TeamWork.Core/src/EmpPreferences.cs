/*
 * Holds one employee's display and module preferences. These are calendar view options, a start
 * and end time window, time zone, culture and time format, and then a block of module visibility
 * and permission flags. Some calendar flags are nullable bools, so they can be unset as well as
 * true or false. The others default to false.
 */
using System;
using System.Text.Json.Serialization;

namespace TeamWork.Core
{
	public class EmpPreferences
	{
		public int Id { get; set; }

		public string HomePage { get; set; }

		public string CalendarView { get; set; }
		public bool ShowCalendarFullTime { get; set; }

		public bool ShowScheduleOnCalendar { get; set; }

		/// <summary>
		/// This flag is nullable, unlike the calendar flags around it, so code that reads it must
		/// handle null separately from false.
		/// </summary>
		public bool? ShowTimeOnCalendar { get; set; }

		public bool ShowAvailabilityOnCalendar { get; set; }

		public bool ShowDaysOffOnCalendar { get; set; }

		public bool? ShowEventsOnCalendar { get; set; }

		public bool? ShowSwapCountOnCalendar { get; set; }

		public bool ShowTasksOnCalendar { get; set; }

		public bool ShowAppointmentsOnCalendar { get; set; }

		/// <summary>
		/// Nullable and set independently of EndTime, so either one can be present without the
		/// other.
		/// </summary>
		public DateTime? StartTime { get; set; }

		public DateTime? EndTime { get; set; }

		/// <summary>
		/// A nullable int; this class enforces no range on it.
		/// </summary>
		public int? WorkWeekStart { get; set; }

		/// <summary>
		/// TimeZone, Culture and TimeFormat are plain strings, and nothing here checks their
		/// contents.
		/// </summary>
		public string TimeZone { get; set; }

		public string Culture { get; set; }

		public string TimeFormat { get; set; }

		//MODULES
		public bool ShowEvents { get; set; }

		public bool ShowInvoices { get; set; }

		public bool ShowBidding { get; set; }

		public bool ShowSwap { get; set; }

		public bool ShowCollaboration { get; set; }

		public bool ShowTime { get; set; }

		public bool CanClock { get; set; }

		public bool CanQrClock { get; set; }
		
		public bool CanViewGeoLocation { get; set; }

		public bool CanCard { get; set; }

		public bool CanCardHourEntry { get; set; }

		public bool ShowAttendance { get; set; }

		public bool ShowReports { get; set; }

		public bool ShowOthersLeave { get; set; }

		public bool ShowVolunteer { get; set; }

		public bool ShowOthersInfo { get; set; }

		public bool ShowOthersSchedules { get; set; }

		public bool ShowCredentials { get; set; }

		public bool ShowPublicPage { get; set; }

		public string TimeStartPage { get; set; }

		/// <summary>
		/// Nullable, so preferences can exist with no business set.
		/// </summary>
		public int? BusinessId { get; set; }

		public bool CanAddLeave { get; set; }
	}
}
