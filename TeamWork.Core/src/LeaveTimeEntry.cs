/*
 * Holds a start date, shift text and total hours, the hours as a single-precision float.
 */
using System;

namespace TeamWork.Core
{
    public class LeaveTimeEntry
    {
        public DateTime StartDate { get; set; }
        public string ShiftText { get; set; }

        public float TotalHours { get; set; }
    }
}
