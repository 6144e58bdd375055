using Bunit;
using Microsoft.Extensions.DependencyInjection;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.ViewModels;
using TeamApp.Pages.Time.Attendance;
using TeamApp.Pages.Totals;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.Time.Card;
using TeamApp.State.User;
using TeamApp.State.View.MainLayout;
using TeamWork.Core;
using TeamWorkApi.Store;
using Timesheet = TeamApp.Pages.Time.Timesheet.Timesheet;

namespace TeamApp.Tests;

/// <summary>
/// Amy's timesheet, attendance and totals through the real pages in the real layout, against the
/// stand-in server. Each test puts shifts and time entries of its own on days no other test uses
/// (years back, or pay periods ahead), as the server's store is shared.
/// </summary>
[Collection("StandIn")]
public class TimesheetTests(StandInServer server) : StandInPageTests(server)
{
    TeamStore Store => _server.Store;
    Employee Amy => Store.Data.Employees.First(e => e.Id == 101);

    /// <summary>
    /// Waits for the page's first load, so it cannot land after a later one.
    /// </summary>
    static void Loaded(IRenderedComponent<MainLayout> cut) =>
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".screen--time-attendance .spinner-border")), Wait);

    /// <summary>
    /// A shift of Amy's on the day, from one hour to another.
    /// </summary>
    Shift AddShift(int id, DateTime day, int from, int to, int locId = 10)
    {
        var shift = new Shift { Id = id, EmployeeId = 101, LocId = locId, Start = day.AddHours(from), End = day.AddHours(to), Hours = to - from,
            LocName = Store.Data.Locations.First(l => l.BusinessId == locId).Name };
        lock (Store.Lock)
            Store.Data.Shifts.Add(shift);
        return shift;
    }

    /// <summary>
    /// A time entry of Amy's as she enters it on the card, on (and off, unless null) at the hours of the day.
    /// </summary>
    TimeEntry AddEntry(DateTime day, double on, double? off, int locId = 10, int status = TimeEntry.Ok) =>
        Store.AddTimeEntry(Amy, off == null
            ? new TimeEntry { ClockOn = day.AddHours(on), LocationId = locId, Type = "IN", Status = status }
            : new TimeEntry { EmpOn = day.AddHours(on), EmpOff = day.AddHours(off.Value), LocationId = locId, Type = "IN", Status = status });

    /// <summary>
    /// The first day of a pay period ahead of today's, a distinct one per test.
    /// </summary>
    DateTime PeriodAhead(int periods) => Store.PayPeriodOf(DateTime.Today).StartDate.Value.AddDays(14 * periods);

    [Fact]
    public async Task Totals_show_the_weeks_shifts_and_hours_worked_of_the_chosen_year()
    {
        await SignInAsync();
        var year = DateTime.Today.Year - 3;
        var day = new DateTime(year, DateTime.Today.Month, 1);
        AddShift(9701, day, 8, 16);
        AddShift(9702, day, 4, 7);
        AddEntry(day, 8.5, 16);
        AddEntry(day, 18, 20, locId: 20);

        var cut = Show<Totals>();
        // This year's rows (the seeded shifts) first, so its load cannot land after the chosen year's.
        cut.WaitForElement("tbody tr", Wait);
        cut.Find("select").Change("2");

        // The shift worked counts the 7.5 hours worked, the other its 3; the entry on no shift adds its 2.
        var week = DateTimeUtility.FirstDayOfWeek(day, DayOfWeek.Sunday).ToString("MM/dd/yyyy");
        cut.WaitForAssertion(() => Assert.Equal(new[] { $"Downtown Terminal|{week}|2|10.50", $"Riverside Depot|{week}|0|2.00" },
            cut.FindAll("tbody tr").Select(r => string.Join("|", r.QuerySelectorAll("td").Select(c => c.TextContent.Trim())))), Wait);
        Assert.Equal(new[] { "2", "12.50" }, cut.FindAll("tfoot td").Select(c => c.TextContent.Trim()).Where(t => t != ""));
    }

    [Fact]
    public async Task The_timesheet_of_a_picked_day_shows_its_entries_and_approves_and_unapproves()
    {
        await SignInAsync();
        var start = PeriodAhead(20);
        AddEntry(start.AddDays(1), 7, 15);
        AddEntry(start.AddDays(2), 7, 11.5);
        var period = Store.PayPeriodOf(start).PayPeriodId!.Value;

        var cut = Show<Timesheet>();
        Loaded(cut);
        cut.Find("input[type=date]").Change(start.AddDays(3).ToString("yyyy-MM-dd"));

        cut.WaitForAssertion(() => Assert.Contains(start.AddDays(13).ToString("MM/dd/yyyy"), cut.FindAll("span").Select(s => s.TextContent)), Wait);
        Loaded(cut);
        Assert.Equal(2, cut.FindAll("li .card").Count);
        Assert.Contains("<td>Valid</td>", cut.Markup);
        Assert.Equal("12.50", cut.FindAll("tr").Single(r => r.TextContent.Contains("Total")).QuerySelector(".text-right")!.TextContent);

        cut.FindAll("button").Single(b => b.TextContent == "Approve").Click();
        cut.WaitForAssertion(() => cut.FindAll(".k-dialog button").Last(b => b.TextContent == "Approve").Click(), Wait);
        cut.WaitForAssertion(() => Assert.Contains("Employee Approved", cut.Markup), Wait);
        Assert.NotNull(Store.TimesheetApproval(101, period));

        cut.FindAll("button").Single(b => b.TextContent == "Unapprove").Click();
        cut.WaitForAssertion(() => cut.FindAll(".k-dialog button").Last(b => b.TextContent == "Unapprove").Click(), Wait);
        cut.WaitForAssertion(() => Assert.Single(cut.FindAll("button"), b => b.TextContent == "Approve"), Wait);
        Assert.Null(Store.TimesheetApproval(101, period));
    }

    [Fact]
    public async Task A_step_back_shows_the_periods_entries_and_a_picked_day_of_a_period_without_entries_none()
    {
        await SignInAsync();
        var before = PeriodAhead(29);
        AddEntry(before.AddDays(1), 7, 15);
        var cut = Show<Timesheet>();
        Loaded(cut);
        cut.Find("input[type=date]").Change(PeriodAhead(30).ToString("yyyy-MM-dd"));
        cut.WaitForAssertion(() => Assert.Contains(PeriodAhead(30).AddDays(13).ToString("MM/dd/yyyy"), cut.FindAll("span").Select(s => s.TextContent)), Wait);

        cut.Find("button .k-i-chevronleft").ParentElement!.Click();
        cut.WaitForAssertion(() => Assert.Single(cut.FindAll("li .card")), Wait);

        cut.Find("input[type=date]").Change(PeriodAhead(31).AddDays(2).ToString("yyyy-MM-dd"));
        cut.WaitForAssertion(() => Assert.Contains(PeriodAhead(31).AddDays(13).ToString("MM/dd/yyyy"), cut.FindAll("span").Select(s => s.TextContent)), Wait);
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll("li .card")), Wait);
        Assert.DoesNotContain("<td>Valid</td>", cut.Markup);
    }

    [Fact]
    public async Task Attendance_shows_the_records_of_the_filtered_span()
    {
        await SignInAsync();
        var month = new DateTime(DateTime.Today.Year - 2, DateTime.Today.Month, 1);
        AddShift(9711, month.AddDays(2), 8, 16);
        AddShift(9712, month.AddDays(3), 8, 16);
        AddEntry(month.AddDays(3), 8.5, 14);
        AddEntry(month.AddDays(4), 9, 10);

        var cut = Show<Attendance>();
        Loaded(cut);
        cut.Find(".screen--time-attendance button").Click();
        cut.WaitForElement("input[type=date]", Wait).Change(month.ToString("yyyy-MM-dd"));

        cut.WaitForAssertion(() => Assert.Equal(new[] { "Absent|1|1", "Early Out|1|0.5", "Late In|1|0.5", "Not Scheduled|1|0" },
            cut.FindAll(".attendance-summary tr").Skip(1).Select(r => string.Join("|", r.QuerySelectorAll("td").Select(c => c.TextContent)))), Wait);
        cut.WaitForAssertion(() => Assert.Equal(4, cut.FindAll(".attendance-details li").Count), Wait);
        Assert.Contains($"{month.AddDays(3):ddd MM/dd/yyyy} Late In", cut.Find(".attendance-details").TextContent);
        Assert.Contains("On at 8:30 AM for the 8:00 AM - 4:00 PM shift at Downtown Terminal, 30 minutes late.", cut.Markup);

        cut.FindAll(".screen--time-attendance button")[1].Click();
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".attendance-details li")), Wait);
    }
}
