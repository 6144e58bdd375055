/*
 * Holds numeric limits for a round as nullable values. They cover a range and its unit, minimum
 * and maximum choice sizes in hours, days, weeks and units, and granted maximums and percentages.
 * It also has a backfill gap, custom text settings and award caps.
 */
namespace TeamWork.Core
{
    public class RoundSetting
    {
        /// <summary>
        /// Free text, and the class does not check it against any set of units.
        /// </summary>
        public string RangeUnit { get; set; }
        /// <summary>
        /// Min and max are independent, and nothing here checks that RangeMin is at most RangeMax,
        /// here or for the pairs below.
        /// </summary>
        public double? RangeMin { get; set; }
        public double? RangeMax { get; set; }

        public double? ChoiceHoursMin { get; set; }
        public double? ChoiceHoursMax { get; set; }
        public double? ChoiceDaysMin { get; set; }
        public double? ChoiceDaysMax { get; set; }
        public double? ChoiceWeeksMin { get; set; }
        public double? ChoiceWeeksMax { get; set; }
        public double? ChoiceUnitMin { get; set; }
        public double? ChoiceUnitMax { get; set; }
        public double? GrantedHoursMax { get; set; }
        public double? GrantedHoursPercent { get; set; }
        public double? GrantedDaysMax { get; set; }
        public double? GrantedDaysPercent { get; set; }
        public double? GrantedWeeksMax { get; set; }
        public double? GrantedWeeksPercent { get; set; }
        public double? GrantedChoicesMax { get; set; }

        public double? BackFillMinGap { get; set; }
        public string CustomStepwise1 { get; set; }
        public string CustomStepwise2 { get; set; }
        public string CustomForEach { get; set; }

        /// <summary>
        /// The award caps are integers, unlike the double limits above.
        /// </summary>
        public int? CustomEmpAwardsMax { get; set; }
        public int? CustomItemAwardsMax { get; set; }
        public int? CustomDuplicateAwardsMax { get; set; }
    }
}
