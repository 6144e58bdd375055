// Stands in for Telerik UI for Blazor: turns what an input or a data item holds into a component's value type.
using System.Globalization;

namespace Telerik.Blazor.Services
{
    public static class ValueConverter
    {
        /// <summary>
        /// null and "" give default; a nullable type takes its underlying type; strings are read
        /// invariantly, as HTML inputs send them.
        /// </summary>
        public static T To<T>(object value)
        {
            if (value is T same)
            {
                return same;
            }
            if (value == null || value is string text && text.Length == 0)
            {
                return default;
            }
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum)
            {
                return (T)Enum.Parse(type, value.ToString());
            }
            if (type == typeof(DateTime))
            {
                return (T)(object)DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
            }
            return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The text an HTML input holds for a value: invariant numbers, and dates in the given format.
        /// </summary>
        public static string ToInput(object value, string dateFormat = null) => value switch
        {
            null => "",
            DateTime date => date.ToString(dateFormat, CultureInfo.InvariantCulture),
            IFormattable number => number.ToString(null, CultureInfo.InvariantCulture),
            _ => value.ToString()
        };
    }
}
