/*
 * A mutable event with a start, end, location, id, description and summary, which satisfies
 * ICalEvent. CalendarMaker writes each property into one VEVENT line.
 */
namespace TeamWork.Core.Calendar
{
	public class CalendarEvent : ICalEvent
	{
		/// <summary>
		/// CalendarMaker writes Start and End with a fixed Z suffix and no conversion, so they are
		/// read as UTC times.
		/// </summary>
		public DateTime Start
		{
			get { return _start; }
			set { _start = value; }
		}

		public DateTime End
		{
			get { return _end; }
			set { _end = value; }
		}

		public string Location
		{
			get { return _location; }
			set { _location = value; }
		}

		/// <summary>
		/// Written out as the event's UID.
		/// </summary>
		public string Identifier
		{
			get { return _identifier; }
			set { _identifier = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public string Summary
		{
			get { return _summary; }
			set { _summary = value; }
		}

		private DateTime _start;
		private DateTime _end;
		private string _location;
		private string _identifier;
		private string _description;
		private string _summary;

	}
}
