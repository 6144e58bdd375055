/*
 * Describes one run entry of a package, with optional ids, a delivery type, a RepeatPattern and
 * its text form, the next run time, a subscriber count and an attachment setting.
 */
using System;

namespace TeamWork.Core
{
    public class ReportPackageRun : BaseItem
    {
        public int? PackageId { get; set; }
        public int? PatternId { get; set; }
        public int? ScriptId { get; set; }
        public int? DeliveryType { get; set; }
        public RepeatPattern Pattern { get; set; }
        public string PatternText { get; set; }
        public DateTime? NextRun { get; set; }
        public int? SubscriberCount { get; set; }
        public string AttachAs { get; set; }
    }
}
