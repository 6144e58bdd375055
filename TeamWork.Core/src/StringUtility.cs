using System.Net;

namespace TeamWork.Core
{
    /// <summary>
    /// HTML and URL encoding behind the string extensions.
    /// </summary>
    public static class StringUtility
    {
        public static string HtmlEncode(string text) => WebUtility.HtmlEncode(text);
        public static string UrlEncode(string text) => WebUtility.UrlEncode(text);
        public static string UrlDecode(string text) => WebUtility.UrlDecode(text);
    }
}
