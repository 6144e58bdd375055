using System;
using System.Text.RegularExpressions;

namespace TeamWork.Core
{
	/// <summary>
	/// Extension methods for the String class
	/// </summary>
	public static class StringExtend
	{
		/// <summary>
		/// Extension method that will truncate a given string at the index specified
		/// <example>string.Truncate(1000);</example>
		/// </summary>
		/// <param name="value">Existing method will be applied to the 'this' string type</param>
		/// <param name="maxLength">The index to truncate the string at</param>
		/// <returns>A truncated string, or the original if no truncation necessary.</returns>
		public static string Truncate( this string value, int maxLength )
		{
			// Check given string
			if( string.IsNullOrEmpty( value ) ) return value;

			// Return truncated results
			return value.Length <= maxLength ? value : value.Substring( 0, maxLength );
		}
		/// <summary>
		/// Splits the string into substrings inside and outside the quotes specified in a collection
		/// of strings from the StringExtend class static method on strings
		/// </summary>
		/// <param name="s">The string to split into substrings</param>
		/// <returns>A collection of the split strings</returns>
		public static string[] SplitOutsideQuotes( this string s )
		{
			// A comma splits only when an even number of single quotes follows it up to the end of
			// the string, meaning it lies outside a quoted section. "a,'b,c',d" gives "a", "'b,c'"
			// and "d", with the quotes kept. A doubled quote '' counts as two, so it does not
			// change the count's parity. A null string throws.
			return Regex.Split( s, ",(?=(?:[^']*'[^']*')*[^']*$)" );
		}
		/// <summary>
		/// Performs the HTML Encoding on the string on the wrapped static class HTMLEncode
		/// </summary>
		/// <param name="text">The string to be encoded as per HTML standards</param>
		/// <returns>The encoded HTML as per standards</returns>
		public static string HtmlEncode( this string text )
		{
			return StringUtility.HtmlEncode( text );
		}
		/// <summary>
		/// Performs the URL Encoding on the string on the wrapped static class URLEncode
		/// </summary>
		/// <param name="text">The string to be encoded as per HTML standards</param>
		/// <returns>The encoded HTML as per standards</returns>
		public static string UrlEncode( this string text )
		{
			return StringUtility.UrlEncode( text );
		}
		/// <summary>
		/// Performs the URL Decoding on the string on the wrapped static class URLEncode
		/// </summary>
		/// <param name="text">The string to be encoded as per HTML standards</param>
		/// <returns>The encoded HTML as per standards</returns>
		public static string UrlDecode( this string text )
		{
			return StringUtility.UrlDecode( text );
		}
	}
}
