/*
 * Plain holder for optional minute offsets and optional start and end DateTimes, with no logic.
 */
using System;

namespace TeamWork.Core
{
    public class AvailTime
    {
        public int? MinStart { get; set; }
        public int? MinEnd { get; set; }
        public DateTime? Start{get;set;}
        public DateTime? End{get;set;}
    }
}
