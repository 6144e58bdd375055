namespace TeamApp.Models.Enums
{
    /// <summary>
    /// How a date filter's span is counted from its start date.
    /// </summary>
    public enum DateRangeType
    {
        Day,
        Range,
        Days,
        Weeks,
        Months,
        Quarters,
        Years,
        YearsPrior
    }
}
