/*
 * Gathers the settings of one round in plain auto-properties: nullable ids and an index,
 * descriptive text, a completion flag and rule names. It also holds a RoundSetting, a
 * RoundSchedule, four ValueStatement selections and three ValueSort lists. Nothing is set up by
 * default, so every reference stays null until assigned.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class LeaveRound
    {
        public int? RoundId { get; set; }
        public int? TourSetId { get; set; }
        /// <summary>
        /// A byte, so the index can only range from 0 to 255.
        /// </summary>
        public byte? RoundIndex { get; set; }

        public string Name { get; set; }
        public string Note { get; set; }
        public string TimeSlotList { get; set; }

        public bool? IsComplete { get; set; }

        public List<string> Rules { get; set; }
        public RoundSetting Settings { get; set; }
        public RoundSchedule Schedule { get; set; }

        public ValueStatement AssignRule { get; set; }
        public ValueStatement EmployeeSelect { get; set; }
        public ValueStatement ItemSelect { get; set; }
        public ValueStatement BidSelect { get; set; }

        /// <summary>
        /// The sort lists are never created here, so callers must assign them before adding items.
        /// </summary>
        public List<ValueSort> EmployeeSort { get; set; }
        public List<ValueSort> ItemSort { get; set; }
        public List<ValueSort> BidSort { get; set; }
    }
}
