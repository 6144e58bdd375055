/*
 * Converts an optional distance from one unit code to another by always passing through meters.
 * ConvertDistance maps the source unit to meters with ToMeters, then maps meters to the target
 * unit with FromMeters. A null distance returns null before any unit lookup. Unit codes must match
 * exactly, including case.
 */
using System.Text.Json.Serialization;

namespace TeamWork.Core
{
	public static class DistanceExtend
    {
        /// <summary>
        /// Example: 5 with from "km" and to "mi" becomes 5 × 1000 = 5000 meters, then 5000 /
        /// 1609.34 ≈ 3.107. Converting a unit to itself still passes through meters, so float
        /// rounding can change the last digits.
        /// </summary>
        public static float? ConvertDistance(this float? distance, string from, string to)
        {
            if (!distance.HasValue) return null;
            var meters = ToMeters(distance.Value, from);
            return FromMeters(meters, to);
        }

        /// <summary>
        /// Each case multiplies by the number of meters in one source unit. FromMeters divides by
        /// the same factors, so the two methods are exact inverses only while each pair of factors
        /// stays identical.
        /// </summary>
        private static float ToMeters(float dist, string from)
        {
            switch (from)
            {
                // meters
                case "m":
                    return dist;

                // Centameter
                case "cm":
                    return dist / 100;

                // Kilometer
                case "km":
                    return dist * 1000;

                // Milimeter
                case "mm":
                    return dist / 1000;

                // Miles
                case "mi":
                    return dist * 1609.34f;

                // Inch
                case "in":
                    return dist * 0.025399936F;

                // Feet
                case "ft":
                    return dist * 0.3048F;

                // Yard
                case "yd":
                    return dist * 0.9144F;
            }
            // Reached for any code not listed above, including null, because a switch on a null
            // string matches no case.
            return float.MinValue;
        }

        private static float FromMeters(float dist, string to)
        {
            switch (to)
            {
                // meters
                case "m":
                    return dist;

                // Centameter
                case "cm":
                    return dist * 100;

                // Kilometer
                case "km":
                    return dist / 1000;

                // Milimeter
                case "mm":
                    return dist * 1000;

                // Miles
                case "mi":
                    return dist / 1609.34f;

                // Inch
                case "in":
                    return dist / 0.025399936F;

                // Feet
                case "ft":
                    return dist / 0.3048F;

                // Yard
                case "yd":
                    return dist / 0.9144F;
            }
            // Works like the fallback in ToMeters: an unlisted or null target code gives
            // float.MinValue and throws no exception.
            return float.MinValue;
        }
    }
}
