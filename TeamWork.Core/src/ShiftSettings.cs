/*
 * Extends BaseShift with the values used when editing shifts: lists of stations, clients, routes,
 * groups, names and employees to pick from, head counts, date limits, and mass-update ids, fields
 * and minute offsets.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class ShiftSettings : BaseShift
    {
        /// <summary>
        /// Only DayIds starts as an empty list, so it can be added to at once; the other lists stay
        /// null until they are set.
        /// </summary>
        public ShiftSettings()
        {
            DayIds = new List<int>();
        }
        public bool IsSwapping { get; set; }
        public bool IsApproved { get; set; }
        public List<BaseItem> Stations { get; set; }
        public List<BaseItem> Clients { get; set; }
        public List<BaseItem> Routes { get; set; }
        public List<BaseItem> ShiftGroups { get; set; }
        public List<int> DayIds { get; set; }
        public List<BaseItem> ShiftNames { get; set; }
        public List<BaseItem> Employees { get; set; }
        public List<Choice> EntNoteList { get; set; }
        public string EntNoteType { get; set; }
        /// <summary>
        /// Heads and Heads1 through Heads7 are separate ints, so code that handles each count has
        /// to name each property.
        /// </summary>
        public int Heads { get; set; }
        public int Heads1 { get; set; }
        public int Heads2 { get; set; }
        public int Heads3 { get; set; }
        public int Heads4 { get; set; }
        public int Heads5 { get; set; }
        public int Heads6 { get; set; }
        public int Heads7 { get; set; }
        public DateTime? HeadsEndDate { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// The ids and field names are two separate lists, and nothing in this class keeps them in
        /// step.
        /// </summary>
        public List<int> MassUpdateIds { get; set; }
        public List<string> MassUpdateFields { get; set; }

        public int MassStartMinutesOffset { get; set; }
        public int MassEndMinutesOffset { get; set; }

        public List<BaseItem2> EventLinks { get; set; }
    }
}
