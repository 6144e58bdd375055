/*
 * Describes a recurrence with an effective date range, a frequency, and day, week and month repeat
 * counts. It also has nullable integer flag fields and lists of hours, days and day indexes. Both
 * constructors create the three lists empty, and the dated one also sets Frequency and all three
 * repeat counts to 1 and OnWeekDays to false. Equals compares every field, compares the lists
 * element by element in order, and finally calls base.Equals.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeamWork.Core
{
    public class RepeatPattern : BaseItem, IEquatable<RepeatPattern>
    {
        public RepeatPattern()
        {
            Days = new List<int>();
            Hours = new List<int>();
            DayIndexes = new List<int>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the lists exist before the other
        /// fields are set. Unlike that constructor, it starts Frequency at 1 rather than 0 and each
        /// repeat count at 1 rather than null.
        /// </summary>
        public RepeatPattern(DateTime? from, DateTime? to) : this()
        {
            EffectiveFrom = from;
            EffectiveTo = to;
            Frequency = 1;
            RepeatDays = 1;
            RepeatWeeks = 1;
            RepeatMonths = 1;
            OnWeekDays = false;
        }
        public DateTime? EffectiveFrom { get; set; }
        public DateTime? EffectiveTo { get; set; }
        public int Frequency { get; set; }
        public short? RepeatDays { get; set; }
        public short? RepeatWeeks { get; set; }
        public short? RepeatMonths { get; set; }
        public bool OnWeekDays { get; set; }
        public int? WeekDayFlags { get; set; }
        public int? WeekNumberFlags { get; set; }
        public int? MonthFlags { get; set; }
        public int? MonthDayFlags { get; set; }
        public int? MinuteRepeat { get; set; }
        public int? HourFlags { get; set; }
        public List<int> Hours { get; set; }
        public List<int> Days { get; set; }
        public List<int> DayIndexes { get; set; }

        /// <summary>
        /// A null argument gives false. Nullable fields match when both are null or both hold the
        /// same value. Lists match when they are the same reference, including both null, or when
        /// they hold equal values in the same order, so [1,2] and [2,1] differ.
        /// </summary>
        public bool Equals(RepeatPattern other)
        {
            if (other == null)
                return false;

            // When only one of the two lists is null, the result is false.
            return EffectiveFrom == other.EffectiveFrom &&
                EffectiveTo == other.EffectiveTo &&
                Frequency == other.Frequency &&
                RepeatDays == other.RepeatDays &&
                RepeatWeeks == other.RepeatWeeks &&
                RepeatMonths == other.RepeatMonths &&
                OnWeekDays == other.OnWeekDays &&
                WeekDayFlags == other.WeekDayFlags &&
                WeekNumberFlags == other.WeekNumberFlags &&
                MonthFlags == other.MonthFlags &&
                MonthDayFlags == other.MonthDayFlags &&
                MinuteRepeat == other.MinuteRepeat &&
                HourFlags == other.HourFlags &&
                (Hours == other.Hours || (Hours != null && other.Hours != null && Hours.SequenceEqual(other.Hours))) &&
                (Days == other.Days || (Days != null && other.Days != null && Days.SequenceEqual(other.Days))) &&
                (DayIndexes == other.DayIndexes || (DayIndexes != null && other.DayIndexes != null && DayIndexes.SequenceEqual(other.DayIndexes))) &&
                base.Equals(other);
        }
    }
}
