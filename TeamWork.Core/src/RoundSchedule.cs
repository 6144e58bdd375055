/*
 * Holds a round's date windows as DatePair items, an optional step size and count, and the next
 * employee as text.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class RoundSchedule
    {
        public IList<DatePair> Windows { get; set; }
        public int? StepSize { get; set; }
        public int? Count { get; set; }
        public string NextEmployee { get; set; }
    }
}
