/*
 * Captures one page error as a property bag: the request and referrer URLs and paths, the message,
 * error and trace text, the query, form and session contents as strings, server and instance
 * details, the client IP and user agent, and an optional related object type and id. Time,
 * TimeLast and Hits sit beside these for counting and timing occurrences.
 */
using System;

namespace TeamWork.Core.Entities
{
    public class PageError
    {
        public int? Id { get; set; }
        public DateTime? Time { get; set; }
        public string Url { get; set; }
        public string ReferrerUrl { get; set; }
        public string PagePath { get; set; }
        public string AppPath { get; set; }
        public string FilePath { get; set; }
        public string Message { get; set; }
        public string ErrorText { get; set; }
        public string TraceText { get; set; }
        public string QueryString { get; set; }
        public string FormString { get; set; }
        public string SessionString { get; set; }
        public string ServerName { get; set; }
        public string ServerIP { get; set; }
        public string InstanceId { get; set; }
        public string InstanceName { get; set; }
        public string DotNetVersion { get; set; }
        public string SessionId { get; set; }
        public string UserIP { get; set; }
        public string UserAgent { get; set; }
        public string ObjectType { get; set; }
        /// <summary>
        /// ObjectId is a long, unlike the int ids elsewhere in these entities, so it can hold
        /// values beyond the Int32 range.
        /// </summary>
        public long? ObjectId { get; set; }
        public DateTime? TimeLast { get; set; }
        public int? Hits { get; set; }

    }


}
