/*
 * Describes a schedule as a BaseItem with an optional location, a date range, state flags,
 * nullable shift and hour totals, styles and audit fields.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class Schedule : BaseItem
    {
        public int? LocId { get; set; }
        public string LocName { get; set; }
        public DateTime? Start { get; set; }
        public DateTime? End { get; set; }
        public bool Published { get; set; }
        public bool Firm { get; set; }
        public bool Archived { get; set; }
        /// <summary>
        /// Totals are nullable, so null marks a count that was not supplied, which is different
        /// from a count of zero.
        /// </summary>
        public int? Shifts { get; set; }
        public int? ShiftsEmpty { get; set; }
        public int? FutureEmptyCount { get; set; }
        public double? Hours { get; set; }
        public double? HoursEmpty { get; set; }

        public bool CanEdit { get; set; }

        public IList<ClientStyle> Styles { get; set; } 

        public int? DataType { get; set; }
        
        public DateTime? Created { get; set; }
        public DateTime? Modified { get; set; }
        public string ModifiedBy { get; set; }
    }
}
