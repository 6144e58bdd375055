/*
 * Describes a named shift as a BaseItem with optional start, end and break times, float hours and
 * an optional date range.
 */
using System;

namespace TeamWork.Core
{
    public class ShiftName : BaseItem
    {
        public ShiftName()
        {

        }
        public string Name { get; set; }
        public DateTime? ShiftStart { get; set; }
        public DateTime? ShiftEnd { get; set; }
        public DateTime? BreakStart { get; set; }
        public DateTime? BreakEnd { get; set; }
        public float? Hours { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

    }
}
