using System.Globalization;

namespace TeamWork.Core
{
    /// <summary>
    /// A point on the earth by latitude and longitude in degrees.
    /// </summary>
    public class Coordinate : Cartesian
    {
        public Coordinate() : base(0, 0, 0)
        {
        }

        public Coordinate(double latitude, double longitude) : base(0, 0, 0)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public new double Latitude { get; set; }

        public new double Longitude { get; set; }

        /// <summary>
        /// Great-circle distance in metres.
        /// </summary>
        public float Distance(Coordinate c)
        {
            double dLat = DegreesToRadians(c.Latitude - Latitude), dLng = DegreesToRadians(c.Longitude - Longitude);
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(DegreesToRadians(Latitude)) * Math.Cos(DegreesToRadians(c.Latitude)) * Math.Pow(Math.Sin(dLng / 2), 2);
            return (float)(6371000 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a)));
        }

        /// <summary>
        /// "ISO" gives the ISO 6709 form "+40.20361-075.00417/"; anything else gives "lat, lng".
        /// </summary>
        public string ToString(string format)
        {
            if (format == "ISO")
            {
                return Latitude.ToString("+00.#####;-00.#####", CultureInfo.InvariantCulture)
                    + Longitude.ToString("+000.#####;-000.#####", CultureInfo.InvariantCulture) + "/";
            }
            return Latitude.ToString(CultureInfo.InvariantCulture) + ", " + Longitude.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the ISO 6709 form written by ToString("ISO"); a bad string throws.
        /// </summary>
        public void ParseIsoString(string iso)
        {
            string s = iso.TrimEnd('/');
            int split = s.IndexOfAny(new[] { '+', '-' }, 1);
            Latitude = double.Parse(s.Substring(0, split), CultureInfo.InvariantCulture);
            Longitude = double.Parse(s.Substring(split), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads "lat, lon"; null when it does not parse.
        /// </summary>
        public static Coordinate GetCoordinateLatLong(string latLong)
        {
            string[] parts = latLong.Split(',');
            if (parts.Length == 2
                && double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double lat)
                && double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double lng))
            {
                return new Coordinate(lat, lng);
            }
            return null;
        }

        /// <summary>
        /// Sheet notation is decimal degrees with a hemisphere letter, e.g. "45.5N" and "73.25W".
        /// </summary>
        public static Coordinate FromSheetNotation(string notationLat, string notationLng)
        {
            return new Coordinate(FromSheet(notationLat, 'S'), FromSheet(notationLng, 'W'));
        }

        public string ToSheetLatitude()
        {
            return Math.Abs(Latitude).ToString(CultureInfo.InvariantCulture) + (Latitude < 0 ? "S" : "N");
        }

        public string ToSheetLongitude()
        {
            return Math.Abs(Longitude).ToString(CultureInfo.InvariantCulture) + (Longitude < 0 ? "W" : "E");
        }

        private static double FromSheet(string notation, char negative)
        {
            string s = notation.Trim().ToUpperInvariant();
            double value = double.Parse(s.TrimEnd('N', 'S', 'E', 'W'), CultureInfo.InvariantCulture);
            return s.EndsWith(negative) ? -value : value;
        }
    }
}
