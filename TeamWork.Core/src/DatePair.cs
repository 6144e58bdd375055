/*
 * Pairs an id with an optional start and end date and a ValueStatement rule.
 */
using System;

namespace TeamWork.Core
{
    public class DatePair
    {
        public int Id { get; set; }

        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }
        public ValueStatement AssignRule { get; set; }
    }

}
