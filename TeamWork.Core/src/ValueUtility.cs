namespace TeamWork.Core
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Provides utility functions.
    /// </summary>
    public class ValueUtility
    {
        /// <summary>
        /// Converts a value object to a specific type
        /// </summary>
        /// <typeparam name="T">Type to convert to</typeparam>
        /// <param name="value">Value to convert from</param>
        /// <returns>Converted value</returns>
        public static T ConvertTo<T>(Object value)
        {
            try
            {
                return ConvertToOrThrow<T>(value);
            }
            catch (Exception)
            {
                // Any conversion failure gives default(T), so 0 or null cannot be told apart from
                // a real value.
                return default(T);
            }
        }

        private static T ConvertToOrThrow<T>(Object value)
        {
            Type returnType = typeof(T);

            try
            {
                // For Nullable<T> targets the conversion runs against the underlying type, and
                // null or an empty string gives null instead of failing.
                if (returnType.IsGenericType && returnType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {

                    var nc = new NullableConverter(returnType);
                    returnType = nc.UnderlyingType;

                    if (value == null || string.IsNullOrEmpty(value.ToString()))
                    {
                        return default(T);
                    }
                }

                // Enum names are matched case-sensitively; a null value throws here, and
                // ConvertTo<T>(value) turns that into default(T).
                if (returnType.IsEnum)
                    return (T)Enum.Parse(returnType, value.ToString(), false);

                var converter = TypeDescriptor.GetConverter(returnType);
                // The type converter is tried first because it parses strings (dates, Guids) that
                // Convert.ChangeType cannot.
                if (value != null && converter.CanConvertFrom(value.GetType()))
                {
                    return (T)converter.ConvertFrom(value);
                }
                else
                {
                    return (T)Convert.ChangeType(value, returnType);
                }
            }
            finally
            {
            }
        }


        /// <summary>
        /// Converts a value object to a specific type
        /// </summary>
        /// <typeparam name="T">Type to convert to</typeparam>
        /// <param name="value">Value to convert from</param>
        /// <param name="defaultValue">If conversion fails, the value returns as the default value</param>
        /// <returns>Converted value</returns>
        public static T ConvertTo<T>(Object value, T defaultValue)
        {
            // Null or empty input gives defaultValue without attempting conversion.
            if (value == null || value.ToString() == "")
                return defaultValue;

            try
            {
                // Conversion failures throw here, so a failed conversion comes back as defaultValue.
                return ConvertToOrThrow<T>(value);
            }
            catch
            {
                return defaultValue;
            }
        }


        /// <summary>
        /// If the type passed is a null type, return true
        /// </summary>
        public static bool IsNullableType(Type theType)
        {
            if (theType.IsGenericType && theType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                return true;
            else
                return false;
        }

        #region Type Checking

        public static Boolean IsNumeric(String val)
        {
            if (String.IsNullOrEmpty(val))
            {
                return false;
            }
            else
            {
                Double result;
                bool bret = false;
                // Uses invariant culture, so "1.5" passes and "1,5" fails whatever the current
                // culture is.
                bret = Double.TryParse(val, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out result);
                return bret;
            }
        }

        public static Boolean IsNumericTypeCode(TypeCode TypCode)
        {
            switch (TypCode)
            {
                // Boolean is counted as numeric here; SByte, UInt and Char type codes are not.
                case TypeCode.Boolean:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        #endregion


        /// <summary>
        /// Converts a CSV of numeric, date or string values to a passed type's value
        /// </summary>
        public static List<T> ConvertToList<T>(string csv)
        {
            List<T> list = new List<T>();
            if (string.IsNullOrEmpty(csv))
                return list;

            // Comma, tilde and space all split, so "1, 2~3" gives three items and empty pieces are
            // dropped.
            char[] delims = { ',', '~', ' ' };
            string[] strings = csv.Split(delims, StringSplitOptions.RemoveEmptyEntries);

            foreach (string str in strings)
            {
                // Items that fail to convert are added as default(T), so the list length always
                // matches the token count.
                list.Add(ConvertTo<T>(str));
            }

            return list;
        }


        /// <summary>
        /// Converts a CSV of numeric, date or string values to a passed type's value
        /// </summary>
        public static List<T> ConvertToList<T>(string csv, char delimeter)
        {
            List<T> list = new List<T>();
            if (string.IsNullOrEmpty(csv))
                return list;

            string[] delims = { delimeter.ToString() };
            string[] strings = csv.Split(delims, StringSplitOptions.RemoveEmptyEntries);

            foreach (string str in strings)
            {
                // Items are trimmed, so only the given delimiter separates values and spaces
                // around them are ignored.
                list.Add(ConvertTo<T>(str.Trim()));
            }

            return list;
        }


        /// <summary>
        /// Converts an List of numeric values to a CSV of string values
        /// </summary>
        public static string ConvertToCSV<T>(List<T> intList)
        {
            string retval = "";

            foreach (T i in intList)
            {
                if (retval != "")
                    retval += ",";

                // Uses each item's own ToString, so dates and decimals follow the current culture;
                // an empty list gives "".
                retval += i.ToString();
            }

            return retval;
        }

        #region Base64

        /// <summary>
        /// Base 64 Encode a passed string
        /// </summary>
        /// <param name="plainText">String to encode</param>
        /// <returns>Encoded string</returns>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Base 64 Decode a passed string
        /// </summary>
        /// <param name="base64EncodedData">String to decode</param>
        /// <returns>Decoded string</returns>
        public static string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }
        #endregion

        #region Bounds

        /// <summary>
        /// Insures a numeric value is between or equal a minimum and maximum
        /// </summary>
        public static int BoundedValue(int value, int min, int max)
        {
            // Assumes min <= max; if not, a value below min still returns min.
            if (value < min)
                return min;

            if (value > max)
                return max;

            return value;
        }

        /// <summary>
        /// Insures a numeric value is between or equal a minimum and maximum
        /// </summary>
        public static float BoundedValue(float value, float min, float max)
        {
            if (value < min)
                return min;

            if (value > max)
                return max;

            return value;
        }


        /// <summary>
        /// Insures a numeric value is between or equal a minimum and maximum
        /// </summary>
        public static double BoundedValue(double value, double min, double max)
        {
            if (value < min)
                return min;

            if (value > max)
                return max;

            return value;
        }


        /// <summary>
        /// Insures a numeric value is between or equal a minimum and maximum
        /// </summary>
        public static DateTime BoundedValue(DateTime value, DateTime min, DateTime max)
        {
            if (value < min)
                return min;

            if (value > max)
                return max;

            return value;
        }

        #endregion

        #region Utf 8

        /// <summary>
        /// Creates a string from a byte array (UTF8)
        /// </summary>
        public static string UTF8ByteArrayToString(Byte[] characters)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            string constructedString = encoding.GetString(characters);
            return (constructedString);
        }


        /// <summary>
        /// Creates a byte array (UTF8) from a string
        /// </summary>
        public static byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            Byte[] byteArray = encoding.GetBytes(pXmlString);
            return byteArray;
        }

        #endregion


        #region XML Serialize / Deserialize

        /// <summary>
        /// Serializes an object into an XML string
        /// </summary>
        public static string SerializeObjectToXml<T>(T obj)
        {
            string retval = null;
            XmlSerializer ser = new XmlSerializer(typeof(T));
            MemoryStream memStream = new MemoryStream();
            // The serializer writes straight to memStream, so this writer only supplies BaseStream
            // and the output is the serializer's own UTF-8 bytes.
            XmlTextWriter xmlWriter = new XmlTextWriter(memStream, Encoding.UTF8);

            ser.Serialize(memStream, obj);

            memStream = (MemoryStream)xmlWriter.BaseStream;
            retval = ValueUtility.UTF8ByteArrayToString(memStream.ToArray());

            return retval;
        }


        /// <summary>
        /// Deserializes a string into an object of a certain type
        /// </summary>
        public static T DeserializeObjectFromXml<T>(string xml)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            MemoryStream memStream = new MemoryStream(ValueUtility.StringToUTF8ByteArray(xml));
            // DTD processing is prohibited and no resolver is set, so documents with DTDs or
            // external entities are rejected.
            var xmlReader = new XmlTextReader(memStream) { XmlResolver = null, DtdProcessing = DtdProcessing.Prohibit };
            return (T)ser.Deserialize(xmlReader);
        }

        #endregion
    }
}
