/*
 * Extends BaseItemCount, so it carries Id, Title and Count. It adds notes, an optional date span
 * and enabled flag, five boolean options and three optional integer ids.
 */
using System;

namespace TeamWork.Core
{
    public class BaseItem3 : BaseItemCount
    {
        public string Notes { get; set; }
        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }
        public bool? Enabled { get; set; }

        public bool Option1 { get; set; }
        public bool Option2 { get; set; }
        public bool Option3 { get; set; }
        public bool Option4 { get; set; }
        public bool Option5 { get; set; }

        public int? Id1 { get; set; }
        public int? Id2 { get; set; }
        public int? Id3 { get; set; }
    }
}
