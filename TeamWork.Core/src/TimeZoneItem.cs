/*
 * Represents a time zone as a pair of WorldTimeZone and DaylightSavingsZone enum values, plus a
 * TimeZoneInfo used for display names. The three constructors reach that pair from the enums, from
 * an hour offset with a numeric daylight key, or from a TimeZoneInfo. The first two ask
 * DateTimeUtility for a matching TimeZoneInfo. Offsets and the daylight key are always read back
 * from the enums, never from the TimeZoneInfo. The static helpers build one item per zone in
 * DateTimeUtility.TimeZoneList and search them by display name.
 */
namespace TeamWork.Core
{
    public class TimeZoneItem
    {
        private TeamWork.Core.Enums.WorldTimeZone _worldTZ;
        private TeamWork.Core.Enums.DaylightSavingsZone _dsTZ;
        private TimeZoneInfo _info;

        public TimeZoneItem(Enums.WorldTimeZone wtc, Enums.DaylightSavingsZone dz)
        {
            this._worldTZ = wtc;
            this._dsTZ = dz;
            // OffsetMinutes and HonorsDaylightSavings read _worldTZ and _dsTZ, so both fields must
            // be set before this line runs. The offset is passed in hours; for example, 330
            // minutes becomes 5.5.
            this._info = DateTimeUtility.GetTimeZoneInfo(OffsetMinutes / 60.0, HonorsDaylightSavings);
        }

        public TimeZoneItem(double offsetHours, int daylightKey)
        {
            this._worldTZ = DateTimeUtility.GetTimeZoneFromOffset(offsetHours);
            // Keys 1, 2 and 3 select USA, European and Australia. Any other value, including 0 or
            // a negative number, means no daylight saving.
            switch (daylightKey)
            {
                case 1:
                    this._dsTZ = Enums.DaylightSavingsZone.USA;
                    break;
                case 2:
                    this._dsTZ = Enums.DaylightSavingsZone.European;
                    break;
                case 3:
                    this._dsTZ = Enums.DaylightSavingsZone.Australia;
                    break;
                default:
                    this._dsTZ = Enums.DaylightSavingsZone.None;
                    break;
            }
            // Runs only after the switch so that HonorsDaylightSavings sees the chosen daylight
            // zone.
            this._info = DateTimeUtility.GetTimeZoneInfo(OffsetMinutes / 60.0, HonorsDaylightSavings);
        }

        /// <summary>
        /// Creates a new instance of TimeZoneItem from a TimeZoneInfo objet.
        /// </summary>
        /// <param name="info"></param>
        public TimeZoneItem(TimeZoneInfo info)
        {
            // The given TimeZoneInfo is kept as it is. The world-zone enum is chosen from its base
            // UTC offset, and later offset reads go through that enum, not back to this info.
            this._info = info;
            this._worldTZ = DateTimeUtility.GetTimeZoneFromOffset(_info.BaseUtcOffset.TotalHours);

            // The daylight region comes from the world zone, not from the info's own adjustment
            // rules. The info decides only whether any daylight saving applies.
            if (info.SupportsDaylightSavingTime)
            {
                this._dsTZ = DateTimeUtility.GetDaylightSavingsZone(this._worldTZ);
            }
            else
            {
                this._dsTZ = Enums.DaylightSavingsZone.None;
            }
        }

        /// <summary>
        ///  Gets WorldTimeZone Offset
        /// </summary>
        public int OffsetMinutes
        {
            get
            {
                return DateTimeUtility.GetTimeZoneOffset(this._worldTZ);
            }
        }

        public double OffsetHours
        {
            get {
                // Divides by 60.0 so fractional offsets survive: 330 minutes gives 5.5, where
                // integer division would give 5.
                return DateTimeUtility.GetTimeZoneOffset(this._worldTZ) / 60.0;
            }
        }

        /// <summary>
        /// Number identifies the acceptable daylight savings
        /// </summary>
        /// <value></value>
        public int DaylightSavingsKey
        {
            get
            {
                // Returns the underlying integer value of the daylight-savings enum.
                return (int)this._dsTZ;
            }
        }

        public bool HonorsDaylightSavings
        {
            get
            {
                return (this._dsTZ != Enums.DaylightSavingsZone.None);
            }
        }

        /// <summary>
        ///  Gets DisplayName - uses a shaved off version of TimeZoneInfo.DisplayName
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Replaces ", Bern," with "," and removes ", Vienna". For example, "Amsterdam,
                // Berlin, Bern, Rome" becomes "Amsterdam, Berlin, Rome". The match is
                // case-sensitive, and names without these pieces come back unchanged.
                return this._info.DisplayName.Replace(", Bern,", ",").Replace(", Vienna", "");
            }
        }


        /// <summary>
        /// Returns a name that combines the DisplayName and StandardName without subscript names.
        /// </summary>
        /// <value></value>
        public string ListName
        {
            get
            {
                // Keeps DisplayName up to and including the first ")", then adds a space and the
                // standard name, plus " (D)" when daylight saving applies. If DisplayName has no
                // ")", IndexOf returns -1, so the prefix is empty and the result starts with a
                // space.
                string default_name = this.DisplayName.Substring(0, this.DisplayName.IndexOf(")") + 1);
                default_name += " " + _info.StandardName;

                if (this.HonorsDaylightSavings)
                {
                    default_name += " (D)";
                }
                return default_name;
            }
        }

        /// <summary>
        /// Calls the TimeZoneList, which is a collection of all available TimeZoneInfo objects, and returns a collection of TimeZoneItem.
        /// </summary>
        /// <returns></returns>
        public static List<TimeZoneItem> GetSupportedZones()
        {
            // Builds a new list on every call, with one item per TimeZoneList entry in the same
            // order.
            List<TimeZoneItem> items = new List<TimeZoneItem>();
            List<TimeZoneInfo> zones = DateTimeUtility.TimeZoneList;

            for(int ind = 0; ind < zones.Count; ++ind)
            {
                items.Add(new TimeZoneItem(zones[ind]));
            }

            return items;
        }

        public static TimeZoneItem? GetZoneByName(string displayname)
        {
            // Rebuilds the full zone list on each call. It compares against the trimmed
            // DisplayName, exactly and case-sensitively, so callers must pass the trimmed form.
            // Returns the first match, or null if none matches.
            List<TimeZoneItem> zones = GetSupportedZones();

            for(int ind = 0; ind < zones.Count; ++ind)
            {
                if (zones[ind].DisplayName == displayname)
                {
                    return zones[ind];
                }
            }
            
            return null;
        }
    }
}
