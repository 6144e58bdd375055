/*
 * Builds an iCalendar text feed from a list of events. MakeCalender resets the shared
 * StringBuilder field, writes the calendar header, then calls addEvent for each event, which
 * appends into that same builder. For this reason addEvent only works inside MakeCalender, and one
 * instance should not build two calendars at the same time.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TeamWork.Core.Calendar
{
	public class CalendarMaker
	{
		private StringBuilder sb;
		private string uid;

		public string CalendarName { get; set; }
		public string ProdID { get; set; }
		public string CalendarDescription { get; set; }
		public int PublishTTL { get; set; }

		/// <summary>
		/// PublishTTL is in minutes, so the default of 120 gives 7200 seconds.
		/// </summary>
		public int PublishTTLSeconds
		{
			get
			{
				return (PublishTTL * 60);
			}
		}

		public CalendarMaker()
		{
			//defaults
			CalendarName = "ValvaTix";
			ProdID = "Employee Schedule Export";
			CalendarDescription = "Your ValvaTix Schedule";
			// A refresh interval of 120 minutes, written out as PT120M.
			PublishTTL = 120;
		}

		public string MakeCalender(List<ICalEvent> events, bool reminders)
		{
			sb = new StringBuilder();
			uid = Guid.NewGuid().ToString();
			sb.AppendLine("BEGIN:VCALENDAR");
			sb.AppendLine("VERSION:2.0");
			sb.AppendLine("PRODID:-//ValvaTix//" + ProdID + "//EN");
			sb.AppendLine("CALSCALE:GREGORIAN");
			sb.AppendLine("METHOD:PUBLISH");
			sb.AppendLine("X-WR-CALNAME:" + CalendarName);
			sb.AppendLine("X-WR-CALDESC:" + CalendarDescription);
			// Both the refresh interval and the published TTL are written as ISO 8601 durations in
			// minutes.
			sb.AppendLine("REFRESH-INTERVAL;VALUE=DURATION:PT" + PublishTTL.ToString() + "M");
			sb.AppendLine("X-PUBLISHED-TTL:PT" + PublishTTL.ToString() + "M");
			for (int c = 0; c < events.Count; c++)
				addEvent(events[c], c, reminders);
			sb.AppendLine("END:VCALENDAR");
			return sb.ToString();
		}

		private void addEvent(ICalEvent act, int id, bool reminder)
		{
			sb.AppendLine("BEGIN:VEVENT");
			// Times are formatted as they are and the Z suffix is added by hand, so a local time
			// would be read as UTC.
			sb.AppendLine(string.Format("DTSTART:{0:yyyyMMdd}T{0:HHmmss}", act.Start) + "Z");
			sb.AppendLine(string.Format("DTEND:{0:yyyyMMdd}T{0:HHmmss}", act.End) + "Z");
			sb.AppendLine(string.Format("LOCATION:{0}", act.Location));
			sb.AppendLine(string.Format("TRANSP:OPAQUE"));
			sb.AppendLine(string.Format("SEQUENCE:0"));
			sb.AppendLine(string.Format("UID:{0}", act.Identifier));
			// DTSTAMP is the time the feed was built, so it changes on each call.
			sb.AppendLine(string.Format("DTSTAMP:{0:yyyyMMdd}T{0:HHmmss}", DateTime.UtcNow) + "Z");
			sb.AppendLine(string.Format("DESCRIPTION:{0}", act.Description));
			sb.AppendLine(string.Format("SUMMARY:{0}", act.Summary));
			sb.AppendLine("PRIORITY:5");
			sb.AppendLine("X-MICROSOFT-CDO-IMPORTANCE:1");
			sb.AppendLine("CLASS:PUBLIC");
			// When set, every event gets a display alarm 15 minutes before its start.
			if (reminder)
			{
				sb.AppendLine("BEGIN:VALARM");
				sb.AppendLine("TRIGGER:-PT15M");
				sb.AppendLine("ACTION:DISPLAY");
				sb.AppendLine("DESCRIPTION:Reminder");
				sb.AppendLine("END:VALARM");
			}
			sb.AppendLine("END:VEVENT");
		}


	}
}
