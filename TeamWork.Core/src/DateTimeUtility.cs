using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TeamWork.Core.Enums;

namespace TeamWork.Core
{
    public class DateTimeUtility
    {
        #region Fields

        private static List<TimeZoneInfo> timeZones = null;
        private static object syncRoot = new object();  // To synchronize thread access to the time zone list must be locked when initialized
        private static object syncRootUTC = new object();  // To synchronize thread access to the time zone list must be locked when initialized
        internal static TimeZoneInfo timezoneUTC = null;

        // List of supported time zone IDs, found on page below
        // https://docs.microsoft.com/en-us/previous-versions/windows/embedded/gg154758(v=winembedded.80)?redirectedfrom=MSDN
        protected static string[] supportedZones = { "UTC", //(UTC) Coordinated Universal Time
                                              "GMT Standard Time",//(UTC+00:00) Edinburgh, London
                                               "W. Europe Standard Time",//(UTC+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna
                                               "W. Central Africa Standard Time",//(UTC+01:00) West Central Africa
                                               "South Africa Standard Time", //(UTC+02:00) Harare, Pretoria
                                               "E. Europe Standard Time", //(UTC+02:00) Bucharest
                                               "Russian Standard Time", //(UTC+03:00) Moscow, St. Petersburg, Volgograd
                                               "E. Africa Standard Time", //(UTC+03:00) Nairobi
                                               "Arabian Standard Time", //(UTC+04:00) Abu Dhabi, Muscat
                                               "Azerbaijan Standard Time", //(UTC+04:00) Baku
                                               "Afghanistan Standard Time", //(UTC+04:30) Kabul
                                               "Ekaterinburg Standard Time", //(UTC+05:00) Ekaterinburg
                                               "West Asia Standard Time", //(UTC+05:00) Islamabad, Karachi
                                               "India Standard Time",//(UTC+05:30) Chennai, Kolkata, Mumbai, New Delhi
                                               "Central Asia Standard Time", //(UTC+06:00) Astana, Dhaka
                                               "N. Central Asia Standard Time",//(UTC+06:00) Almaty, Novosibirsk
                                               "SE Asia Standard Time",//(UTC+07:00) Bangkok, Hanoi, Jakarta
                                               "North Asia Standard Time",//(UTC+07:00) Krasnoyarsk
                                               "North Asia East Standard Time", //(UTC+08:00) Irkutsk, Ulaan Bataar
                                               "Singapore Standard Time", //(UTC+08:00) Kuala Lumpur, Singapore
                                               "Tokyo Standard Time",//(UTC+09:00) Osaka, Sapporo, Tokyo
                                               "Yakutsk Standard Time",//(UTC+09:00) Yakutsk + (UTC+10:00) Yakutsk from other list
                                               "W. Australia Standard Time",//(UTC+09:00) Perth
                                               "AUS Central Standard Time", //(UTC+09:30) Darwin
                                               "Cen. Australia Standard Time",//(UTC+09:30) Adelaide
                                               "E. Australia Standard Time", //(UTC+10:00) Brisbane
                                               "AUS Eastern Standard Time",//(UTC+10:00) Canberra, Melbourne, Sydney
                                               "West Pacific Standard Time",//(UTC+10:00) Guam, Port Moresby
                                               "Vladivostok Standard Time",//(UTC+10:00) Vladivostok
                                               "Magadan Standard Time",//(UTC+11:00) Magadan, Solomon Is., New Caledonia
                                               "Central Pacific Standard Time",//(UTC+11:00) Magadan + (UTC+12:00) Fiji from other list
                                               "UTC+12",//(UTC+12:00) Fiji, Kamchatka, Marshall Is.
                                               "UTC+13",//(UTC+13:00) Nuku'alofa
                                               "Kamchatka Standard Time" ,//(UTC+12:00) Petropavlovsk-Kamchatsky - Old
                                               "Azores Standard Time",//(UTC-01:00) Azores
                                               "Cape Verde Standard Time",//(UTC-01:00) Cape Verde Is.
                                               "SA Eastern Standard Time",//(UTC-03:00) Brasilia
                                               "Newfoundland Standard Time",//(UTC-03:00) Newfoundland
                                               "Atlantic Standard Time",//(UTC-04:00) Atlantic Time (Canada)
                                               "SA Western Standard Time",//(UTC-04:00) Georgetown, La Paz, San Juan
                                               "Venezuela Standard Time",//(UTC-04:30) Caracas
                                               "SA Pacific Standard Time", //(UTC-05:00) Bogota, Lima, Quito
                                               "Eastern Standard Time",//(UTC-05:00) Eastern Time (US & Canada)
                                               "Central Standard Time", //(UTC-06:00) Central Time (US & Canada)
                                               "Canada Central Standard Time",//(UTC-06:00) Saskatchewan
                                               "US Mountain Standard Time",//(UTC-07:00) Arizona
                                               "Mountain Standard Time",//(UTC-07:00) Mountain Time (US & Canada)
                                               "Pacific Standard Time",//(UTC-08:00) Pacific Time (US & Canada)
                                               "Alaskan Standard Time",//(UTC-09:00) Alaska
                                               "Hawaiian Standard Time",//(UTC-10:00) Hawaii
                                               "UTC-11",//(UTC-11:00) International Date Line West
                                               "Dateline Standard Time",//(UTC-12:00) International Date Line West
                                               "Greenwich Standard Time"
};
        #endregion

        #region Business Rules

        /// <summary>
        /// Determines if the value is a date
        /// </summary>
        public static bool IsDate(string val)
        {
            return DateTime.TryParse(val, out DateTime dt);
        }

        /// <summary>
        /// Returns the number of days of overlap between 2 date ranges
        /// </summary>
        public static int OverlappingDays(DateTime d1Start, DateTime d1End, DateTime d2Start, DateTime d2End)
        {
            int overlap = 0;

            // Check quick case
            if (d1End < d2Start || d2End < d1Start)
                return 0;

            // derived the overlap dates, and then the days of the overlap
            DateTime overlapStart = Max(d1Start, d2Start);
            DateTime overlapEnd = Min(d1End, d2End);

            // Adds one so both end days count. Example: 1 Jan to 3 Jan overlapping 2 Jan to 5 Jan
            // gives 2 Jan to 3 Jan, a difference of 1 day plus 1, so 2.
            overlap = DaysDiff(overlapStart, overlapEnd) + 1;

            return overlap;
        }

        /// <summary>
        /// Returns a boolean indicating if the 2 date ranges overlap
        /// </summary>
        public static bool IsOverlappingDateRange(DateTime d1Start, DateTime d1End, DateTime d2Start, DateTime d2End)
        {
            // Compares whole dates with <=, so ranges that only touch on the same day count as not
            // overlapping here, unlike OverlappingDays which counts that day.
            if (d1End.Date <= d2Start.Date || d2End.Date <= d1Start.Date)
                return false;
            else
                return true;
        }

        #endregion

        #region DateTimes

        #region UTC to Local

        /// <summary>
        /// Converts a UTC time to local time for a fixed offset, optionally adding the daylight
        /// hour for the zone's rule set.
        /// </summary>
        public static DateTime GetLocalDate(DateTime utcDate, int wtzOffsetMinutes, bool honorDaylight)
        {
            WorldTimeZone wtz = GetTimeZoneFromOffset(wtzOffsetMinutes);
            DaylightSavingsZone dz = GetDaylightSavingsZone(wtz);

            DateTime localDate = utcDate.AddMinutes(GetTimeZoneOffset(wtz));

            // The daylight test runs on the already shifted local time, because the rule checks
            // below compare against local wall-clock change times.
            if (honorDaylight)
                localDate = localDate.AddMinutes(GetDaylightOffset(dz, localDate));

            return localDate;
        }

        /// <summary>
        /// Same as the minute overload, with the offset in hours rounded to the nearest 30 minutes.
        /// </summary>
        public static DateTime GetLocalDate(DateTime utcDate, double wtzOffsetHours, bool honorDaylight)
        {
            WorldTimeZone wtz = GetTimeZoneFromOffset(wtzOffsetHours);
            DaylightSavingsZone dz = GetDaylightSavingsZone(wtz);

            DateTime localDate = utcDate.AddMinutes(GetTimeZoneOffset(wtz));

            if (honorDaylight)
                localDate = localDate.AddMinutes(GetDaylightOffset(dz, localDate));

            // Unlike the minute overload, this result is marked Unspecified, so callers must not
            // rely on a Utc kind carried over from the input.
            return DateTime.SpecifyKind(localDate, DateTimeKind.Unspecified);
        }

        #endregion

        #region Local to Utc

        ///<summary>Get the utc date equivalent from a local date.</summary>
        ///<param name="localDate">A local date that should be converted to utc.</param>
        ///<param name="wtzOffsetMinutes">The number of offset minutes to use when performing the conversion.</param>
        ///<param name="honorDaylight">True, if daylight offset is to be used when performing the conversion.</param>
        ///<returns>The converted utcDate.</returns>
        public static DateTime GetUtcDate(DateTime localDate, int wtzOffsetMinutes, bool honorDaylight)
        {
            WorldTimeZone wtz = GetTimeZoneFromOffset(wtzOffsetMinutes);
            DaylightSavingsZone dz = GetDaylightSavingsZone(wtz);

            DateTime utcDate = localDate.AddMinutes(-GetTimeZoneOffset(wtz));

            if (honorDaylight)
            {
                //only necessary on edge cases (hour before/after daylight savings start) since
                //we might not be able to determine what the correct daylight setting should be
                int daylightOffsetMinutes = GetDaylightOffset(dz, localDate);
                // A zero offset may mean the local time falls in the hour after the spring change,
                // so the hour before is checked as well. Example: in the USA a local 2:30 on the
                // start Sunday is before the 2:00 start plus one hour and reads as not daylight,
                // but 1:30 still reads as standard, so both stay zero; a time just after the
                // autumn stop reads zero, and shifting back 60 minutes lands inside daylight,
                // giving 60.
                if (daylightOffsetMinutes == 0)
                    daylightOffsetMinutes = GetDaylightOffset(dz, localDate.AddMinutes(-60));

                utcDate = utcDate.AddMinutes(-daylightOffsetMinutes);
            }

            return utcDate;
        }

        ///<summary>Get the utc date equivalent from a local date.</summary>
        ///<param name="localDate">A local date that should be converted to utc.</param>
        ///<param name="wtzOffsetHours">The number of offset hours to use when performing the conversion.</param>
        ///<param name="honorDaylight">True, if daylight offset is to be used when performing the conversion.</param>
        ///<returns>The converted utcDate.</returns>
        public static DateTime GetUtcDate(DateTime localDate, double wtzOffsetHours, bool honorDaylight)
        {
            // Offsets beyond 24 hours either way are rejected before conversion; fractions of a
            // minute are truncated by the int cast, e.g. 5.75 hours gives 345 minutes.
            if (Math.Abs(wtzOffsetHours) > 24)
                throw new Exception("Invalid timezone offset");

            return DateTimeUtility.GetUtcDate(localDate, (int)(wtzOffsetHours * 60), honorDaylight);
        }

        #endregion

        #region New Zone Dates

        ///<summary>Switch the date from one offset to another.</summary>
        ///<param name="currentDate">Local date in the original time zone</param>
        ///<param name="currentOffsetMinutes">The original offset the date comes from.</param>
        ///<param name="currentDaylight">True, if the original datetime is to honor daylight savings</param>
        ///<param name="newOffsetMinutes">The new offset the date should be converted to.</param>
        ///<param name="newDaylight">True, if the new datetime is to honor daylight savings</param>
        ///<returns>The converted date.</returns>
        public static DateTime GetNewZoneDate(DateTime currentDate, int currentOffsetMinutes, bool currentDaylight,
            int newOffsetMinutes, bool newDaylight)
        {
            // Conversion always passes through UTC, so each side applies its own daylight rule
            // independently.
            DateTime utcDate = DateTimeUtility.GetUtcDate(currentDate, currentOffsetMinutes, currentDaylight);
            return DateTimeUtility.GetLocalDate(utcDate, newOffsetMinutes, newDaylight);
        }

        ///<summary>Switch the date from one offset to another.</summary>
        ///<param name="currentDate">Local date in the original time zone</param>
        ///<param name="currentOffsetHours">The original offset the date comes from.</param>
        ///<param name="currentDaylight">True, if the original datetime is to honor daylight savings</param>
        ///<param name="newOffsetHours">The new offset the date should be converted to.</param>
        ///<param name="newDaylight">True, if the new datetime is to honor daylight savings</param>
        ///<returns>The converted date.</returns>
        public static DateTime GetNewZoneDate(DateTime currentDate, double currentOffsetHours, bool currentDaylight,
            double newOffsetHours, bool newDaylight)
        {
            DateTime utcDate = DateTimeUtility.GetUtcDate(currentDate, currentOffsetHours, currentDaylight);
            return DateTimeUtility.GetLocalDate(utcDate, newOffsetHours, newDaylight);
        }

        #endregion

        #region Date Ranges

        /// <summary>
        /// Returns the number of days between 2 date ranges
        /// </summary>
        public static int DaysDiff(DateTime startDate, DateTime endDate)
        {
            TimeSpan ts = new TimeSpan(endDate.Ticks - startDate.Ticks);
            // Floors total days, so partial days are dropped. Example: 1 Jan 08:00 to 2 Jan 07:00
            // is 0.96 days and returns 0; a negative span of -0.5 days floors to -1.
            return Convert.ToInt32(Math.Floor(ts.TotalDays));
        }

        /// <summary>
        /// Finds the Beginning Date of the quarter of the passed in date
        /// </summary>
        /// <param name="date">Date Quarter to be Calculated</param>
        /// <returns>Date of the beginning of the quarter</returns>
        public static DateTime FirstDayOfQuarter(DateTime date)
        {
            DateTime firstDay = DateTimeUtility.FirstDayOfMonth(date);
            // Steps back a month at a time until the month is 1, 4, 7 or 10. Example: August steps
            // to July.
            while ((firstDay.Month - 1) % 3 != 0)
                firstDay = firstDay.AddMonths(-1);
            return firstDay;
        }

        /// <summary>
        /// Finds the End Date of the quarter of the passed in date
        /// </summary>
        /// <param name="date">Date Quarter to be Calculated</param>
        /// <returns>Date of the End of the quarter</returns>
        public static DateTime LastDayOfQuarter(DateTime date)
        {
            DateTime firstDay = FirstDayOfQuarter(date);
            // The quarter's third month is two months after its first, so its last day ends the
            // quarter.
            firstDay = firstDay.AddMonths(2);

            DateTime lastDayOfMonth = LastDayOfMonth(firstDay);
            return lastDayOfMonth;
        }

        public static DateTime FirstDayOfYear(DateTime date)
        {
            // Parsing an ISO style string, so the result has no time part and Unspecified kind.
            return Convert.ToDateTime(date.Year.ToString() + "-01-01");
        }

        public static DateTime LastDayOfYear(DateTime date)
        {
            return Convert.ToDateTime(date.Year.ToString() + "-12-31");
        }

        public static DateTime FirstDayOfMonth(DateTime date)
        {
            // Month is not zero-padded, e.g. "2024-3-01", which depends on DateTime.Parse
            // accepting that form under the current culture.
            return DateTime.Parse(date.Year + "-" + date.Month + "-01");
        }

        public static DateTime LastDayOfMonth(DateTime date)
        {
            DateTime temp = DateTime.Parse(date.Year.ToString() + "-" + date.Month.ToString() + "-01");
            // Adding a month to the first and stepping back a day handles 28, 29, 30 and 31 day
            // months alike.
            temp = temp.AddMonths(1);
            return temp.AddDays(-1);
        }

        public static DateTime FirstDayOfWeek(DateTime date)
        {
            return DateTimeUtility.FirstDayOfWeek(date, DayOfWeek.Sunday);
        }

        public static DateTime FirstDayOfWeek(DateTime date, DayOfWeek FirstWeekDay)
        {
            // Time of day is dropped so the result is midnight of the week's first day.
            DateTime workDate = date.Date;

            // At most six steps back; if the date already falls on the first weekday it is
            // returned as is.
            while (workDate.DayOfWeek != FirstWeekDay)
                workDate = workDate.AddDays(-1);

            return workDate;
        }

        public static DateTime FirstDayOfWeek(DateTime date, int weekday)
        {
            return DateTimeUtility.FirstDayOfWeek(date, SystemDayOfWeek(weekday));
        }

        public static DateTime LastDayOfWeek(DateTime date)
        {
            return LastDayOfWeek(date, DayOfWeek.Sunday);
        }

        public static DateTime LastDayOfWeek(DateTime date, DayOfWeek FirstWeekDay)
        {
            // Starts the day after, so a date that is itself the first weekday yields the end of
            // its own week, not the same day.
            DateTime workDate = date.AddDays(1);

            while (workDate.DayOfWeek != FirstWeekDay)
                workDate = workDate.AddDays(1);

            // The loop stops on the next week's first day, so stepping back one gives the last day
            // of the current week. Unlike FirstDayOfWeek, the time of day is kept.
            workDate = workDate.AddDays(-1);

            return workDate;
        }

        public static DateTime LastDayOfWeek(DateTime date, int weekday)
        {
            return DateTimeUtility.LastDayOfWeek(date, SystemDayOfWeek(weekday));
        }

        public static DayOfWeek SystemDayOfWeek(int weekday)
        {
            DayOfWeek result = DayOfWeek.Sunday;

            // Out-of-range values are clamped, so 0 or less maps to Sunday and 8 or more to
            // Saturday.
            if (weekday < 1)
                weekday = 1;
            if (weekday > 7)
                weekday = 7;

            switch (weekday)
            {
                // Numbering is 1 for Sunday through 7 for Saturday, matching LegacyDayId.
                case 1:
                    result = DayOfWeek.Sunday;
                    break;
                case 2:
                    result = DayOfWeek.Monday;
                    break;
                case 3:
                    result = DayOfWeek.Tuesday;
                    break;
                case 4:
                    result = DayOfWeek.Wednesday;
                    break;
                case 5:
                    result = DayOfWeek.Thursday;
                    break;
                case 6:
                    result = DayOfWeek.Friday;
                    break;
                case 7:
                    result = DayOfWeek.Saturday;
                    break;
            }

            return result;
        }

        public static int LegacyDayId(DateTime date)
        {
            return DateTimeUtility.LegacyDayId(date.DayOfWeek);
        }

        public static int LegacyDayId(DayOfWeek day)
        {
            // Inverse of DayOfWeekFromLegacyDayId: 1 is Sunday up to 7 is Saturday.
            switch (day)
            {
                case DayOfWeek.Sunday:
                    return 1;
                case DayOfWeek.Monday:
                    return 2;
                case DayOfWeek.Tuesday:
                    return 3;
                case DayOfWeek.Wednesday:
                    return 4;
                case DayOfWeek.Thursday:
                    return 5;
                case DayOfWeek.Friday:
                    return 6;
                case DayOfWeek.Saturday:
                    return 7;
                // Only reached for a DayOfWeek value outside the defined members.
                default:
                    return 0;
            }
        }

        public static DayOfWeek DayOfWeekFromLegacyDayId(int weekday)
        {
            DayOfWeek result = DayOfWeek.Sunday;

            // Clamps like SystemDayOfWeek, so invalid ids never throw.
            if (weekday < 1)
                weekday = 1;
            if (weekday > 7)
                weekday = 7;

            switch (weekday)
            {
                case 1:
                    result = DayOfWeek.Sunday;
                    break;
                case 2:
                    result = DayOfWeek.Monday;
                    break;
                case 3:
                    result = DayOfWeek.Tuesday;
                    break;
                case 4:
                    result = DayOfWeek.Wednesday;
                    break;
                case 5:
                    result = DayOfWeek.Thursday;
                    break;
                case 6:
                    result = DayOfWeek.Friday;
                    break;
                case 7:
                    result = DayOfWeek.Saturday;
                    break;
            }

            return result;
        }

        #endregion

        #region Time Zones

        public static TimeZoneInfo GetTimeZoneInfo(double offsetHours, bool supportsDaylightSavings)
        {
            TimeZoneInfo TimeZoneInfo = null;

            foreach (TimeZoneInfo tz in DateTimeUtility.TimeZoneList)
            {
                // Returns the first zone in list order with this base offset and daylight flag;
                // the offset must match exactly as a double, e.g. 5.5.
                if (tz.BaseUtcOffset.TotalHours == offsetHours && tz.SupportsDaylightSavingTime == supportsDaylightSavings)
                {
                    TimeZoneInfo = tz;
                    break;
                }
            }

            // Falls back to the UTC zone when no supported zone matches.
            if (TimeZoneInfo == null)
            {
                TimeZoneInfo = DateTimeUtility.TimeZoneUTC;
            }

            return TimeZoneInfo;
        }

        public static TimeZoneInfo TimeZoneUTC
        {
            get
            {
                // Double-checked lock: the outer check avoids locking after first use, the inner
                // check stops two threads both building the value.
                if (timezoneUTC == null)
                {
                    lock (syncRootUTC)
                    {
                        if (timezoneUTC == null)
                        {
                            // The UTC zone is looked up with offset 0 and no daylight among the
                            // supported list, so it is the first such entry in system order.
                            timezoneUTC = DateTimeUtility.GetTimeZoneInfo(0, false);
                        }
                    }
                }

                return timezoneUTC;
            }
        }

        public static List<TimeZoneInfo> TimeZoneList
        {
            get
            {
                if (timeZones == null)
                {
                    lock (syncRoot)
                    {
                        // The list is built once, filtered to the supported ids, and then shared
                        // by all callers; it keeps the system order, not the order of
                        // supportedZones.
                        if (timeZones == null)
                        {
                            List<TimeZoneInfo> timeList = new List<TimeZoneInfo>();
                            List<string> supportedZoneList = new List<string>(supportedZones);

                            // Iterate the system time zones
                            foreach (TimeZoneInfo z in new List<TimeZoneInfo>(TimeZoneInfo.GetSystemTimeZones()))
                            {
                                // If zone id is found in supported list then add it to our local TimeZones list
                                if (supportedZoneList.Contains(z.Id))
                                    timeList.Add(z);
                            }

                            // Assigned only after the list is complete, so other threads never see
                            // a half-filled list.
                            timeZones = timeList;
                        }
                    }
                }

                return timeZones;
            }
        }

        #endregion

        #region Global World Time Zones

        public static int MinuteOfDay(DateTime date)
        {
            // Minutes since midnight, 0 to 1439; seconds are ignored.
            return date.Hour * 60 + date.Minute;
        }

        public static int GetTimeZoneOffset(WorldTimeZone wtz)
        {
            // The enum's underlying value is the offset in minutes, so the cast is the offset.
            return (int)wtz;
        }

        public static double GetTimeZoneOffsetHours(WorldTimeZone wtz)
        {
            // Example: 330 minutes gives 5.5 hours.
            double hours = Convert.ToDouble(GetTimeZoneOffset(wtz)) / 60;
            return hours;
        }

        public static WorldTimeZone GetTimeZoneFromOffset(double offsetHours)
        {
            // Example: 5.5 hours gives 330 minutes, then rounding to the nearest 30 minutes
            // happens in the integer overload.
            int minutes = Convert.ToInt32(offsetHours * 60);
            return GetTimeZoneFromOffset(minutes);
        }

        public static int GetTimeOffset(WorldTimeZone wtz, DaylightSavingsZone dz, bool checkDaylight, DateTime localDate)
        {
            // With daylight checked, the date must be local time, since the rule tests compare
            // against local change times.
            if (checkDaylight)
                return GetTimeZoneOffset(wtz) + GetDaylightOffset(dz, localDate);
            else
                return GetTimeZoneOffset(wtz);
        }

        public static DaylightSavingsZone GetDaylightSavingsZone(WorldTimeZone wtz)
        {
            DaylightSavingsZone dz = DaylightSavingsZone.None;

            // Each time zone maps to at most one daylight rule; zones not listed get None and
            // GetDaylightOffset returns zero for them.
            if (wtz == WorldTimeZone.Papa1 ||
                wtz == WorldTimeZone.Quebec ||
                wtz == WorldTimeZone.Romeo ||
                wtz == WorldTimeZone.Sierra ||
                wtz == WorldTimeZone.Tango ||
                wtz == WorldTimeZone.Uniform ||
                wtz == WorldTimeZone.Victor ||
                wtz == WorldTimeZone.Whiskey)
                dz = DaylightSavingsZone.USA;
            if (wtz == WorldTimeZone.Zulu ||
                wtz == WorldTimeZone.Alpha ||
                wtz == WorldTimeZone.Bravo ||
                wtz == WorldTimeZone.Charlie ||
                wtz == WorldTimeZone.Delta ||
                wtz == WorldTimeZone.Echo ||
                wtz == WorldTimeZone.Foxtrot ||
                wtz == WorldTimeZone.Golf ||
                wtz == WorldTimeZone.Hotel ||
                wtz == WorldTimeZone.Mike ||
                wtz == WorldTimeZone.November)
                dz = DaylightSavingsZone.European;
            if (wtz == WorldTimeZone.Kilo ||
                wtz == WorldTimeZone.India1 ||
                wtz == WorldTimeZone.Lima)
                dz = DaylightSavingsZone.Australia;

            return dz;
        }

        protected static WorldTimeZone GetTimeZoneFromOffset(int offsetMinutes)
        {
            WorldTimeZone wtz = WorldTimeZone.Zulu;

            try
            {
                // The offset is rounded to the nearest 30 minutes before the enum lookup. Example:
                // 335 minutes gives 11.17 increments, rounds to 11, giving 330 (UTC+05:30).
                float fltNumberOfIncrements = offsetMinutes / 30f;
                int x = Convert.ToInt32(Math.Round(fltNumberOfIncrements, 0)) * 30;
                // Enum.ToObject accepts any integer, so a multiple of 30 with no named member
                // still yields a value; the catch only keeps Zulu if the conversion itself throws.
                wtz = (WorldTimeZone)Enum.ToObject(typeof(WorldTimeZone), x);
            }
            catch
            { }

            return wtz;
        }

        /// <summary>
        /// Gets the daylight offset to # of minutes
        /// </summary>
        /// <param name="dz">DaylightSavingsZone Zone</param>
        /// <param name="date">date in time in local date format</param>
        /// <returns>Integer of total minutes to offset.</returns>
        protected static int GetDaylightOffset(DaylightSavingsZone dz, DateTime date)
        {
            // Every rule set shifts by exactly 60 minutes, and any zone outside the three rule
            // sets falls through with zero.
            int offset = 0;

            switch (dz)
            {
                case (DaylightSavingsZone.USA):
                    if (DateTimeUtility.IsUSDaylight(date))
                        offset = 60;
                    break;
                case (DaylightSavingsZone.European):
                    if (DateTimeUtility.IsEuropeanDaylight(date))
                        offset = 60;
                    break;
                case (DaylightSavingsZone.Australia):
                    if (DateTimeUtility.IsAustralianDaylight(date))
                        offset = 60;
                    break;
            }

            return offset;
        }

        /// <summary>
        /// Determines if the date is in North American Daylight Savings
        /// </summary>
        public static bool IsUSDaylight(DateTime date)
        {
            DateTime startDate;
            DateTime stopDate;

            // From 2007 the window runs from the second Sunday in March to the first Sunday in
            // November; before that, from the first Sunday in April to the last Sunday in October.
            if (date.Year >= 2007)
            {
                // Starting the search on the 8th and walking forward to a Sunday always gives the
                // second Sunday, since it falls between the 8th and the 14th.
                startDate = Convert.ToDateTime(date.Year.ToString() + "-03-08 2:00:00 AM");

                //get second sunday
                while (startDate.DayOfWeek != DayOfWeek.Sunday)
                    startDate = startDate.AddDays(1);

                // The stop is taken at 1:00 local rather than 2:00 because the local clock repeats
                // the 1:00 hour; times from 1:00 on that Sunday count as standard.
                stopDate = Convert.ToDateTime(date.Year.ToString() + "-11-01 1:00:00 AM");

                while (stopDate.DayOfWeek != DayOfWeek.Sunday)
                    stopDate = stopDate.AddDays(1);
            }
            else
            {
                startDate = Convert.ToDateTime(date.Year.ToString() + "-04-01 2:00:00 AM");

                while (startDate.DayOfWeek != DayOfWeek.Sunday)
                    startDate = startDate.AddDays(1);//get first sunday

                stopDate = Convert.ToDateTime(date.Year.ToString() + "-10-31 1:00:00 AM");

                while (stopDate.DayOfWeek != DayOfWeek.Sunday)
                    stopDate = stopDate.AddDays(-1);//get last sunday
            }

            // Half-open window: the start instant counts as daylight, the stop instant does not.
            if (date >= startDate && date < stopDate)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Determines if the date is in European Daylight Savings
        /// </summary>
        public static bool IsEuropeanDaylight(DateTime date)
        {
            //http://en.wikipedia.org/wiki/Workday_and_weekend#Western_world
            //Daylight saving time begins on the last Sunday in March, and ends on the last Sunday in October.

            //For the history of DST changes, see: http://www.timeanddate.com/time/europeanuniondst.html
            //Europe and most European colonies adopted DST starting and usually ending at the same moments in time
            //as in the United Kingdom (observing GMT), i.e. 1:00 UTC (2:00 BST, 3:00 CEST), with the exception
            //of Russia since 2011.
            //Time Zone Abbreviations: http://www.greenwichmeantime.com/time-zone/definition/

            int startDay = 31 - (((5 * date.Year) / 4) + 4) % 7;
            // The day is derived from the year alone and always lands on the last Sunday of March;
            // the October formula below differs only in the added constant and lands on the last
            // Sunday of October.
            DateTime startTime = new DateTime(date.Year, 3, startDay, 1, 0, 0); //3/27/2011

            int endDay = 31 - (((5 * date.Year) / 4) + 1) % 7;
            DateTime endTime = new DateTime(date.Year, 10, endDay, 1, 0, 0); //10/30/2011

            // The comparison uses the local date passed in against a 1:00 change time on both
            // ends.
            if (date >= startTime && date < endTime)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Determines if the date is in Australian Daylight Savings
        /// </summary>
        public static bool IsAustralianDaylight(DateTime date)
        {
            //http://en.wikipedia.org/wiki/Workday_and_weekend#Southern_Hemisphere
            //It is a different matter in the southern hemisphere, where daylight saving time starts in late September or early October and ends in early April. 

            DateTime startDate;
            DateTime endDate;

            int year = date.Year;
            int month = date.Month;

            //Determine daylight savings start date
            if ((month > 4) && (month < 10))
                return false;
            else if (month < 4)
                return true;
            else if (month == 11 || month == 12)
                return true;
            else
            {
                //determine first sunday of october for current year or last year depending on month
                int firstYear = year;
                // In April the season began the previous October, so the start date is taken from
                // last year; in October it is this year and ends next April.
                if (month == 4) firstYear--;
                startDate = Convert.ToDateTime(firstYear.ToString() + "-10-01 2:00:00 AM");
                while (startDate.DayOfWeek != DayOfWeek.Sunday)
                    startDate = startDate.AddDays(1); //get first sunday

                //determine end date for the year
                year = firstYear + 1;
                endDate = Convert.ToDateTime(year.ToString() + "-04-01 2:00:00 AM");
                while (endDate.DayOfWeek != DayOfWeek.Sunday)
                    endDate = endDate.AddDays(1); //get first sunday

                // Start and end are both 2:00 on the first Sunday of their month, so the window is
                // half-open: the start instant is daylight and the end instant is not.
                if (date >= startDate && date < endDate)
                    return true;
                else
                    return false;
            }
        }

        #endregion

        public static DateTime Max(DateTime d1, DateTime d2)
        {
            if (d2 > d1)
                return d2;
            else
                return d1;
        }

        /// <summary>
        /// Returns the minimum of the two dates
        /// </summary>
        public static DateTime Min(DateTime d1, DateTime d2)
        {
            if (d2 < d1)
                return d2;
            else
                return d1;
        }

        #region Helpers

        public static string MonthName(int month)
        {
            string result = "";
            // Any value outside 1 to 12 returns an empty string.
            switch (month)
            {
                case 1:
                    result = "January";
                    break;
                case 2:
                    result = "February";
                    break;
                case 3:
                    result = "March";
                    break;
                case 4:
                    result = "April";
                    break;
                case 5:
                    result = "May";
                    break;
                case 6:
                    result = "June";
                    break;
                case 7:
                    result = "July";
                    break;
                case 8:
                    result = "August";
                    break;
                case 9:
                    result = "September";
                    break;
                case 10:
                    result = "October";
                    break;
                case 11:
                    result = "November";
                    break;
                case 12:
                    result = "December";
                    break;
            }
            return result;
        }

        public static DateTime FirstDayOf(DateTime date, string range, DayOfWeek startOfWeek = DayOfWeek.Sunday)
        {
            DateTime workDate = date.Date;
            // A null or empty range returns the date with its time dropped; unknown range names do
            // the same.
            if (string.IsNullOrEmpty(range))
                return workDate;

            switch (range.ToLower())
            {
                case "wk":
                case "week":
                case "w":
                    return DateTimeUtility.FirstDayOfWeek(workDate, startOfWeek);
                case "mth":
                case "month":
                case "m":
                    return DateTimeUtility.FirstDayOfMonth(workDate);
                case "qtr":
                case "quarter":
                case "q":
                    return DateTimeUtility.FirstDayOfQuarter(workDate);
                case "yr":
                case "year":
                case "y":
                    return DateTimeUtility.FirstDayOfYear(workDate);
                default:
                    return workDate;
            }
        }

        public static DateTime LastDayOf(DateTime date, string range, DayOfWeek startOfWeek = DayOfWeek.Sunday)
        {
            DateTime workDate = date.Date;

            if (string.IsNullOrEmpty(range))
                return workDate;

            // Range names are matched case-insensitively; week ends use startOfWeek as the first
            // day of the week.
            switch (range.ToLower())
            {
                case "wk":
                case "week":
                case "w":
                    return DateTimeUtility.LastDayOfWeek(workDate, startOfWeek);
                case "mth":
                case "month":
                case "m":
                    return DateTimeUtility.LastDayOfMonth(workDate);
                case "qtr":
                case "quarter":
                case "q":
                    return DateTimeUtility.LastDayOfQuarter(workDate);
                case "yr":
                case "year":
                case "y":
                    return DateTimeUtility.LastDayOfYear(workDate);
                default:
                    return workDate;
            }
        }

        public static DateTime AddUnits(DateTime date, string range, int units)
        {
            // Unknown range names add days; a null range is not checked here, unlike FirstDayOf
            // and LastDayOf.
            switch (range.ToLower())
            {
                case "wk":
                case "week":
                case "w":
                    return date.AddDays(units * 7);
                case "mth":
                case "month":
                case "m":
                    return date.AddMonths(units);
                case "qtr":
                case "quarter":
                case "q":
                    // A quarter is three calendar months, so AddMonths clamps month ends. Example:
                    // 31 Jan plus one quarter gives 30 Apr.
                    return date.AddMonths(units * 3);
                case "yr":
                case "year":
                case "y":
                    return date.AddYears(units);
                default:
                    return date.AddDays(units);
            }
        }

        /// <summary>
        /// Generates a user Friendly Display for the time zone
        /// </summary>
        /// <param name="timeZoneMinutes">minutes of the timezone</param>
        /// <param name="daylightSavings">If timezone has daylight savings</param>
        public static string GetTimeZoneDisplay(int timeZoneMinutes, bool daylightSavings)
        {
            // Minutes are turned into hours with a fractional part, so 330 becomes 5.5 and can
            // match half-hour zones.
            var displayName = GetTimeZoneInfo(timeZoneMinutes / 60.0,daylightSavings).DisplayName;
            // Removes every parenthesised part, such as the leading offset text, leaving only the
            // place names.
            return Regex.Replace(displayName, @"\(.*?\)", "").Trim();
        }

        #endregion

        #endregion
    }
}
