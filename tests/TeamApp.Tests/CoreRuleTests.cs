/*
 * Checks DateTimeUtility's week and month bounds on fixed dates, so results never depend on today.
 */
using TeamWork.Core;

namespace TeamApp.Tests;

public class CoreRuleTests
{
    /// <summary>
    /// From a Monday afternoon: a Sunday start steps back one day, a Monday start stays, a Tuesday
    /// start steps back six days, each with the time dropped.
    /// </summary>
    [Theory]
    [InlineData(DayOfWeek.Sunday, "2026-12-13")]
    [InlineData(DayOfWeek.Monday, "2026-12-14")]
    [InlineData(DayOfWeek.Tuesday, "2026-12-08")]
    public void FirstDayOfWeek_steps_back_to_the_configured_weekday(DayOfWeek first, string expected)
    {
        Assert.Equal(DateTime.Parse(expected), DateTimeUtility.FirstDayOfWeek(new DateTime(2026, 12, 14, 15, 30, 0), first));
    }

    [Fact]
    public void Month_bounds_cover_the_whole_month()
    {
        Assert.Equal(new DateTime(2024, 2, 1), DateTimeUtility.FirstDayOfMonth(new DateTime(2024, 2, 17)));
        // A leap-year February checks that the last day is the 29th.
        Assert.Equal(new DateTime(2024, 2, 29), DateTimeUtility.LastDayOfMonth(new DateTime(2024, 2, 17)));
    }
}
