/*
 * Describes a dated special day as a BaseItem with a holiday type, its name and color, a blackout
 * flag, a start and an end, and the calendars it applies to.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class SpecialDay : BaseItem
    {
        /// <summary>
        /// Calendars starts as an empty list, so callers can add to it without checking for null.
        /// </summary>
        public SpecialDay()
        {
            Calendars = new List<BaseItem>();
        }
        public int HolidayType { get; set; }
        public string HolidayTypeName { get; set; }
        public string HolidayTypeColor { get; set; }
        public bool IsBlackOut { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public List<BaseItem> Calendars { get; set; } 
    }
}
