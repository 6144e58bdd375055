using System;
using System.Globalization;

namespace TeamWork.Core
{
	/// <summary>
	/// Formats dates and times for display according to a culture,
	/// with optional custom format strings overriding the culture's patterns.
	/// </summary>
	public class UIFormatter
	{
		/// <summary>
		/// Initializes a formatter for the given culture.
		/// </summary>
		/// <param name="cultInfo">The culture used for formatting</param>
		public UIFormatter( CultureInfo cultInfo )
		{
			culture = cultInfo;
		}
		/// <summary>
		/// The custom short date and time format. When not set explicitly, it is built
		/// from the custom short date and time formats, falling back to the culture's patterns.
		/// </summary>
		public string CustomShortDateTimeFormat
		{
			get
			{
				// Null comes back only when none of the three custom formats is set. Callers then
				// fall back to the "g" specifier.
				if( string.IsNullOrEmpty( shortDTstring ) && string.IsNullOrEmpty( CustomShortDateFormat ) && string.IsNullOrEmpty( CustomShortTimeFormat ) )
					return null;
				// An explicitly set value overrides the date and time parts.
				if( !string.IsNullOrEmpty( shortDTstring ) )
					return shortDTstring;
				// The parts can be mixed. For example, CustomShortDateFormat "yyyy-MM-dd" with no
				// custom time gives "yyyy-MM-dd " followed by the culture's short time pattern.
				string datePattern = string.IsNullOrEmpty( CustomShortDateFormat ) ? culture.DateTimeFormat.ShortDatePattern : CustomShortDateFormat;
				string timePattern = string.IsNullOrEmpty( CustomShortTimeFormat ) ? culture.DateTimeFormat.ShortTimePattern : CustomShortTimeFormat;
				return datePattern + " " + timePattern;
			}
			// Setting null or empty makes the getter build the value from the parts again.
			set { shortDTstring = value; }
		}
		/// <summary>
		/// The custom long date and time format
		/// </summary>
		public string CustomLongDateTimeFormat { get; set; }
		/// <summary>
		/// The custom short date format
		/// </summary>
		public string CustomShortDateFormat { get; set; }
		/// <summary>
		/// The custom long date format
		/// </summary>
		public string CustomLongDateFormat { get; set; }
		/// <summary>
		/// The custom short time format
		/// </summary>
		public string CustomShortTimeFormat { get; set; }
		/// <summary>
		/// The custom long time format
		/// </summary>
		public string CustomLongTimeFormat { get; set; }

		/// <summary>
		/// Formats the date as a short date and time
		/// </summary>
		public string ToShortDateTimeString( DateTime date )
		{
			if( !string.IsNullOrEmpty( CustomShortDateTimeFormat ) )
				return date.ToString( CustomShortDateTimeFormat, culture );
			// "g" is the culture's short date pattern followed by its short time pattern.
			return date.ToString( "g", culture );
		}
		/// <summary>
		/// Formats the date as a long date and time
		/// </summary>
		public string ToLongDateTimeString( DateTime date )
		{
			if( !string.IsNullOrEmpty( CustomLongDateTimeFormat ) )
				return date.ToString( CustomLongDateTimeFormat, culture );
			return date.ToString( "G", culture );
		}
		/// <summary>
		/// Formats the date as a short date
		/// </summary>
		public string ToShortDateString( DateTime date )
		{
			if( !string.IsNullOrEmpty( CustomShortDateFormat ) )
				return date.ToString( CustomShortDateFormat, culture );
			return date.ToString( "d", culture );
		}
		/// <summary>
		/// Formats the date as a long date
		/// </summary>
		public string ToLongDateString( DateTime date )
		{
			if( !string.IsNullOrEmpty( CustomLongDateFormat ) )
				return date.ToString( CustomLongDateFormat, culture );
			return date.ToString( "D", culture );
		}
		/// <summary>
		/// Formats the date as a short time
		/// </summary>
		public string ToShortTimeString( DateTime date )
		{
			if( !string.IsNullOrEmpty( CustomShortTimeFormat ) )
				return date.ToString( CustomShortTimeFormat, culture );
			return date.ToString( "t", culture );
		}
		/// <summary>
		/// Formats the date as a long time
		/// </summary>
		public string ToLongTimeString( DateTime date )
		{
			if( !string.IsNullOrEmpty( CustomLongTimeFormat ) )
				return date.ToString( CustomLongTimeFormat, culture );
			return date.ToString( "T", culture );
		}
		/// <summary>
		/// Formats the date as an abbreviated weekday name
		/// </summary>
		public string ToShortWeekday( DateTime date )
		{
			return date.ToString( "ddd", culture );
		}
		/// <summary>
		/// Formats the date as a full weekday name
		/// </summary>
		public string ToLongWeekday( DateTime date )
		{
			return date.ToString( "dddd", culture );
		}
		/// <summary>
		/// Formats the date as month and day
		/// </summary>
		public string ToMonthDayString( DateTime date )
		{
			return date.ToString( "m", culture );
		}
		/// <summary>
		/// Formats the date as abbreviated month and day
		/// </summary>
		public string ToShortMonthDayString( DateTime date )
		{
			return date.ToString( ShortMonthDayFormat, culture );
		}
		/// <summary>
		/// Formats the date as abbreviated month and day followed by the abbreviated weekday
		/// </summary>
		public string ToShortMonthDayWeekdayString( DateTime date )
		{
			return date.ToString( ShortMonthDayWeekdayFormat, culture );
		}
		/// <summary>
		/// Formats the date as a short date with the four digit year removed
		/// </summary>
		public string ToShortDateStringNoYear( DateTime date )
		{
			string pattern = culture.DateTimeFormat.ShortDatePattern;
			string separator = culture.DateTimeFormat.DateSeparator;
			// This removes a four-digit year along with the separator on either side. With
			// separator "/", "M/d/yyyy" becomes "M/d"; with "-", "yyyy-MM-dd" becomes "MM-dd".
			// Patterns using "yy", or a separator other than DateSeparator next to the year, are
			// left unchanged.
			pattern = pattern.Replace( separator + "yyyy", "" );
			pattern = pattern.Replace( "yyyy" + separator, "" );
			return date.ToString( pattern, culture );
		}
		/// <summary>
		/// Formats the date as year and month
		/// </summary>
		public string ToYearMonthString( DateTime date )
		{
			return date.ToString( "y", culture );
		}
		/// <summary>
		/// Formats the date as year and abbreviated month
		/// </summary>
		public string ToShortYearMonthString( DateTime date )
		{
			return date.ToString( ShortYearMonthFormat, culture );
		}
		/// <summary>
		/// Formats the date as a sortable date and time
		/// </summary>
		public string ToSortableDateTimeString( DateTime date )
		{
			// "s" is the fixed pattern yyyy'-'MM'-'dd'T'HH':'mm':'ss in every culture, so no
			// culture is passed.
			return date.ToString( "s" );
		}
		/// <summary>
		/// The short date and time format in use
		/// </summary>
		public string ShortDateTimeFormat
		{
			get
			{
				if( !string.IsNullOrEmpty( CustomShortDateTimeFormat ) ) return CustomShortDateTimeFormat;
				// This returns the specifier "g" rather than an expanded pattern, unlike
				// ShortDateFormat and ShortTimeFormat. Passed to ToString, it gives the same text.
				return "g";
			}
		}
		/// <summary>
		/// The short date format in use
		/// </summary>
		public string ShortDateFormat
		{
			get
			{
				if( !string.IsNullOrEmpty( CustomShortDateFormat ) ) return CustomShortDateFormat;
				return culture.DateTimeFormat.ShortDatePattern;
			}
		}
		/// <summary>
		/// The short time format in use
		/// </summary>
		public string ShortTimeFormat
		{
			get
			{
				if( !string.IsNullOrEmpty( CustomShortTimeFormat ) ) return CustomShortTimeFormat;
				return culture.DateTimeFormat.ShortTimePattern;
			}
		}
		/// <summary>
		/// The culture's year and month pattern with an abbreviated month
		/// </summary>
		public string ShortYearMonthFormat
		{
			get
			{
				string pattern = culture.DateTimeFormat.YearMonthPattern;
				// Only "MMMM" (full month name) is shortened to "MMM". For example, "MMMM yyyy"
				// becomes "MMM yyyy". A pattern without "MMMM" is returned unchanged.
				pattern = pattern.Replace( "MMMM", "MMM" );
				return pattern;
			}
		}
		/// <summary>
		/// The culture's month and day pattern with an abbreviated month
		/// </summary>
		public string ShortMonthDayFormat
		{
			get
			{
				string pattern = culture.DateTimeFormat.MonthDayPattern;
				pattern = pattern.Replace( "MMMM", "MMM" );
				return pattern;
			}
		}
		/// <summary>
		/// The culture's month and day pattern with an abbreviated month, followed by the abbreviated weekday
		/// </summary>
		public string ShortMonthDayWeekdayFormat
		{
			get
			{
				string pattern = culture.DateTimeFormat.MonthDayPattern;
				pattern = pattern.Replace( "MMMM", "MMM" );
				// For example, "MMMM d" becomes "MMM d (ddd)".
				return pattern + " (ddd)";
			}
		}
		/// <summary>
		/// The culture used for formatting
		/// </summary>
		private CultureInfo culture;
		/// <summary>
		/// The explicitly set short date and time format
		/// </summary>
		private string shortDTstring = null;
	}
}
