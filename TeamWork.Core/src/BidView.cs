/*
 * Describes a bid view as a default flag plus a list of columns.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class BidView : BaseItem
    {
        public bool IsDefault { get; set; }

        public BidView()
        {
            // Starts empty, so callers can add columns without creating the list first.
            Columns = new List<BidViewColumn>();
        }
        public List<BidViewColumn> Columns { get; set; }
    }
}
