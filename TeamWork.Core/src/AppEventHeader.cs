/*
 * Event header record: an optional timestamp plus user, reason, comment and summary text, on
 * BaseItem's Id and Title.
 */
using System;

namespace TeamWork.Core
{
    public class AppEventHeader : BaseItem
    {
        public DateTime? Timestamp { get; set; }
        public string User { get; set; }
        public string Reason { get; set; }
        public string Comment { get; set; }

        public string Summary { get; set; }
    }
}
