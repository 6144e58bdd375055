/*
 * Holds schedule rule settings as a BaseItem: caps on days, shifts and hours for the Weeks1,
 * Weeks2 and Month spans, limits on gaps, down time and consecutive hours, step hour caps, weights
 * and break settings.
 */
namespace TeamWork.Core
{
    public class ScheduleParameters: BaseItem
    {
        /// <summary>
        /// Nearly every member is nullable, so null means the setting is not given. RandomizeSkills
        /// and RandomizeShifts are plain ints and always hold a value, 0 by default.
        /// </summary>
        public int? MaxDaysWeeks1 { get; set; }
        public int? MaxDaysWeeks2 { get; set; }
        public int? MaxDaysMonth { get; set; }
        public int? MaxShiftsWeeks1 { get; set; }
        public int? MaxShiftsWeeks2 { get; set; }
        public int? MaxShiftsMonth { get; set; }
        public float? MaxHoursWeeks1 { get; set; }
        public float? MaxHoursWeeks2 { get; set; }
        public float? MaxHoursMonth { get; set; }
        public float? MinGapHours { get; set; }
        public float? MaxGapHours { get; set; }
        public float? MinDownHours { get; set; }
        /// <summary>
        /// As a byte, MaxSplits holds only 0 to 255.
        /// </summary>
        public byte? MaxSplits { get; set; }
        public float? MaxConsecHours { get; set; }
        public int? Step1MaxHours { get; set; }
        public int? Step2MaxHours { get; set; }
        public float? WeightDayStation { get; set; }
        public float? WeightLength { get; set; }
        public float? WeightCoverage { get; set; }
        public float? WeightSortStart { get; set; }
        public float? WeightRank { get; set; }
        public float? WeightRotationDay { get; set; }
        public int RandomizeSkills { get; set; }
        public int RandomizeShifts { get; set; }
        /// <summary>
        /// The explicit null is the same default a nullable int gets anyway.
        /// </summary>
        public int? BreakMinutes { get; set; } = null;
        public int? BreakStartMinutes { get; set; }
        public int? BreakMinShiftLength { get; set; }
        public int? BreakBuffer { get; set; }
        public int? BreakMinHeads { get; set; }
        public int? BreakMinHeadsPercent { get; set; }
    }
}
