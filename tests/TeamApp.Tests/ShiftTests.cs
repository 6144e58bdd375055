/*
 * Drives the schedule pages inside MainLayout for employee 101 and checks both the rendered tables
 * and the shifts in the server's store. Add puts a shift straight into the store under its lock,
 * each test using its own id and station so tests sharing the store do not mix shifts; ShiftsAt
 * reads them back by station in start order. Actions on the detail page are followed by WentTo,
 * which checks the navigation bUnit recorded. Range checks read the period label and step it with
 * the arrow buttons.
 */
using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.ViewModels;
using TeamApp.Pages.Schedule;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.User;
using TeamApp.State.View.MainLayout;
using TeamWorkApi.Store;

namespace TeamApp.Tests;

/// <summary>
/// Amy's shifts through the real schedule pages in the real layout, against the stand-in server.
/// Each test puts shifts of its own (own ids, days or stations) into the shared store.
/// </summary>
[Collection("StandIn")]
public class ShiftTests(StandInServer server) : StandInPageTests(server)
{
    TeamStore Store => _server.Store;

    /// <summary>
    /// Checks the first entry of History; with no navigation First throws, so the assertion fails.
    /// </summary>
    void WentTo(string path) =>
        Assert.EndsWith(path, Services.GetRequiredService<BunitNavigationManager>().History.First().Uri);

    /// <summary>
    /// A shift at Downtown Terminal of the employee (101 is amy, 102 ben) on the day, from..to.
    /// </summary>
    Shift Add(int id, int? employeeId, DateTime day, int from, int to, string station = "Dock 9", bool needsApproval = false)
    {
        // EmpName comes from the store's employee with that id, so a null or unknown id gives a
        // null name; Hours is to minus from, for example 8 to 16 gives 8.
        var shift = new Shift
        {
            Id = id, EmployeeId = employeeId, LocId = 10, LocName = "Downtown Terminal", StnName = station, Title = "Test",
            Start = day.Date.AddHours(from), End = day.Date.AddHours(to), Hours = to - from, NeedsApproval = needsApproval,
            EmpName = Store.Data.Employees.FirstOrDefault(e => e.Id == employeeId)?.FullName
        };
        // Shifts is shared by every test in the collection and the server, so writes here and
        // reads in ShiftsAt go under Store.Lock.
        lock (Store.Lock)
            Store.Data.Shifts.Add(shift);
        return shift;
    }

    static DateTime Ahead(int days) => DateTime.Today.AddDays(days);

    List<Shift> ShiftsAt(string station)
    {
        lock (Store.Lock)
            return Store.Data.Shifts.Where(s => s.StnName == station).OrderBy(s => s.Start).ToList();
    }

    /// <summary>
    /// The range All Shifts shows for the month view.
    /// </summary>
    static string MonthRange(DateTime month) => $"{month:MMM dd yyyy} - {month.AddMonths(1).AddDays(-1):MMM dd yyyy}";

    /// <summary>
    /// Matches the trimmed label and clicks the first such button, retrying until one has rendered.
    /// </summary>
    static void Click(IRenderedComponent<MainLayout> cut, string text) =>
        cut.WaitForAssertion(() => cut.FindAll("button").First(b => b.TextContent.Trim() == text).Click(), Wait);

    [Fact]
    public async Task My_shifts_list_the_months_shifts_with_their_count_and_hours()
    {
        await SignInAsync(_api);
        // A shift on the first of this month, 20:00 to 23:00, falls inside the month the page
        // shows first.
        var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        Add(9101, 101, month, 20, 23, "Bay 9101");

        var cut = Show<Schedule>();

        cut.WaitForAssertion(() => Assert.Contains("Downtown Terminal - Bay 9101", cut.Find(".tb-scroll").TextContent), Wait);
        // Row count and hours total are compared with all the store's shifts of employee 101 in
        // the month, so shifts other tests added in that range are counted too.
        var mine = Store.ShiftsBetween(month, month.AddMonths(1).AddDays(-1), 101);
        Assert.Equal(mine.Count, cut.FindAll(".tb-scroll > tbody > tr").Count);
        // Hours are summed and shown with two decimals, for example 3 and 8 give Hours: 11.00.
        Assert.Contains("Hours: " + mine.Sum(s => s.Hours).ToString("N2"), cut.Markup);
        Assert.Equal("Shifts", cut.Find(".custom-toolbar b").TextContent);
    }

    [Fact]
    public async Task Splitting_a_shift_at_a_chosen_time_makes_two_shifts()
    {
        await SignInAsync(_api);
        // Days far ahead keep these shifts out of the current month that other tests count.
        Add(9111, 101, Ahead(300), 8, 16, "Bay 9111");
        var cut = Show<ScheduleDetail>(("Id", 9111));

        Click(cut, "SPLIT");
        // The times offered run from 9:00 AM on the half hour; the fourth is 10:30 AM.
        cut.WaitForElement("select", Wait).Change("3");
        // Choosing index 3 makes the first part run from 8:00 to 10:30, 2.5 hours.
        Assert.Contains("8:00 AM - 10:30 AM (2.5hrs)", cut.Markup);
        Click(cut, "SPLIT SHIFT");

        cut.WaitForAssertion(() => WentTo("/schedule"), Wait);
        // The split leaves two shifts at the station, 8:00 to 10:30 and 10:30 to 16:00, ordered by
        // start.
        Assert.Equal(new[] { (8.0, 10.5), (10.5, 16.0) }, ShiftsAt("Bay 9111").Select(s => (s.Start.TimeOfDay.TotalHours, s.End.TimeOfDay.TotalHours)));
    }

    [Fact]
    public async Task Merging_a_shift_joins_it_to_the_back_to_back_shift_before_it()
    {
        await SignInAsync(_api);
        // Two shifts meet at 10:00 at one station; the later one is opened and merged into the
        // earlier.
        Add(9121, 101, Ahead(301), 6, 10, "Bay 9121");
        Add(9122, 101, Ahead(301), 10, 14, "Bay 9121");
        var cut = Show<ScheduleDetail>(("Id", 9122));

        Click(cut, "MERGE");
        Click(cut, "MERGE SHIFT");

        cut.WaitForAssertion(() => WentTo("/schedule"), Wait);
        var merged = Assert.Single(ShiftsAt("Bay 9121"));
        // The remaining shift keeps the earlier id 9121 and its hours become 4 + 4 = 8.
        Assert.Equal((9121, 8.0), (merged.Id, merged.Hours));
    }

    [Fact]
    public async Task Approving_a_shift_marks_it_approved()
    {
        await SignInAsync(_api);
        var shift = Add(9131, 101, Ahead(302), 8, 16, "Bay 9131", needsApproval: true);
        var cut = Show<ScheduleDetail>(("Id", 9131));

        Click(cut, "OK (Approve)");

        cut.WaitForAssertion(() => WentTo("/schedule"), Wait);
        Assert.True(shift.EmpApproved);
    }

    [Fact]
    public async Task Cancelling_a_shift_takes_it_off_the_schedule()
    {
        await SignInAsync(_api);
        Add(9141, 101, Ahead(303), 8, 16, "Bay 9141");
        var cut = Show<ScheduleDetail>(("Id", 9141));

        // CANCEL asks for confirmation; the Yes click confirms it.
        Click(cut, "CANCEL");
        Click(cut, "Yes");

        cut.WaitForAssertion(() => WentTo("/schedule"), Wait);
        Assert.Empty(ShiftsAt("Bay 9141"));
    }

    [Fact]
    public async Task Removing_herself_leaves_the_shift_open()
    {
        await SignInAsync(_api);
        var shift = Add(9151, 101, Ahead(304), 8, 16, "Bay 9151");
        var cut = Show<ScheduleDetail>(("Id", 9151));

        Click(cut, "REMOVE");

        cut.WaitForAssertion(() => WentTo("/schedule"), Wait);
        // The shift stays in the store with both employee id and name cleared.
        Assert.Equal((null, null), (shift.EmployeeId, shift.EmpName));
        Assert.Single(ShiftsAt("Bay 9151"));
    }

    [Fact]
    public async Task All_shifts_list_everyones_shifts_at_the_chosen_location()
    {
        await SignInAsync(_api);
        var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        Add(9161, 102, month, 20, 23, "Bay 9161");

        var cut = Show<ScheduleFull>();

        // Waits until the location select shows Downtown Terminal before reading rows.
        cut.WaitForAssertion(() => Assert.Equal("Downtown Terminal", cut.Find("select option:checked").TextContent), Wait);
        cut.WaitForAssertion(() => Assert.Contains("Ben Brooks", cut.FindAll(".tb-scroll > tbody > tr").Single(r => r.TextContent.Contains("Bay 9161")).TextContent), Wait);
        // Rows match the store's shifts at location 10 for the month with no employee filter.
        Assert.Equal(Store.ShiftsBetween(month, month.AddMonths(1).AddDays(-1), null, 10).Count, cut.FindAll(".tb-scroll > tbody > tr").Count);

        // Each row's button opens that shift's detail under /schedule/full/detail/{id}.
        cut.FindAll(".tb-scroll > tbody > tr").Single(r => r.TextContent.Contains("Bay 9161")).QuerySelector("button")!.Click();
        WentTo("/schedule/full/detail/9161");
    }

    [Fact]
    public async Task All_shifts_step_from_today_to_the_next_day()
    {
        await SignInAsync(_api);
        var tomorrow = Ahead(1);
        Add(9201, 102, tomorrow, 20, 23, "Bay 9201");
        var cut = Show<ScheduleFull>();
        cut.WaitForAssertion(() => Assert.Equal("Downtown Terminal", cut.Find("select option:checked").TextContent), Wait);

        // a.link switches to today's day view; the right-hand arrow then steps one day on.
        cut.Find("a.link").Click();
        // TODAY keeps the arrows' titles of the range chosen before.
        cut.WaitForAssertion(() => cut.Find(".col-2.text-right button").Click(), Wait);

        cut.WaitForAssertion(() => Assert.Equal(tomorrow.ToString("MMM dd yyyy"), cut.Find(".text-light small").TextContent), Wait);
        cut.WaitForAssertion(() => Assert.Contains("Bay 9201", cut.Find(".tb-scroll").TextContent), Wait);
    }

    [Fact]
    public async Task A_coworkers_shift_shows_its_detail_and_goes_back_to_its_day()
    {
        await SignInAsync(_api);
        var shift = Add(9171, 102, Ahead(305), 8, 16, "Bay 9171");
        var cut = Show<ScheduleFullDetail>(("Id", 9171));

        cut.WaitForAssertion(() => Assert.Equal("Downtown Terminal - Bay 9171", cut.Find("h5").TextContent), Wait);
        // The chevron icon sits inside the button, so its parent element is clicked.
        cut.Find("button .k-i-chevronleft").ParentElement!.Click();

        // Back goes to All Shifts for the shift's day, written as MM-dd-yyyy in the path.
        WentTo("/schedule/full/" + shift.Start.ToString("MM-dd-yyyy"));
        var month = new DateTime(shift.Start.Year, shift.Start.Month, 1);
        // Rendering with that date as SetDate shows the whole month holding it, from the first to
        // the last day.
        var back = Show<ScheduleFull>(("SetDate", shift.Start.ToString("MM-dd-yyyy")));
        back.WaitForAssertion(() => Assert.Equal(MonthRange(month), back.Find(".text-light small").TextContent), Wait);
        back.WaitForAssertion(() => Assert.Contains("Bay 9171", back.Find(".tb-scroll").TextContent), Wait);
    }

    [Fact]
    public async Task A_shift_that_cannot_be_had_still_goes_back_to_todays_period()
    {
        await SignInAsync(_api);
        // Id 9172 is never added, so the shift cannot be loaded, yet back still navigates using
        // today's date.
        var cut = Show<ScheduleFullDetail>(("Id", 9172));

        cut.Find("button .k-i-chevronleft").ParentElement!.Click();

        WentTo("/schedule/full/" + DateTime.Today.ToString("MM-dd-yyyy"));
    }

    [Fact]
    public async Task The_week_starts_on_the_configured_first_day_when_chosen_and_when_stepped()
    {
        await SignInAsync(_api);
        // Set before rendering so the week view starts on Monday.
        _state.Configuration.FirstDayOfWeek = DayOfWeek.Monday;
        var cut = Show<Schedule>();
        // For example, on a Wednesday this is the Monday two days before; the week runs to the
        // Sunday six days on, and one step adds seven days to both ends.
        var monday = TeamWork.Core.DateTimeUtility.FirstDayOfWeek(DateTime.Today, DayOfWeek.Monday);
        var range = () => cut.Find(".text-light small").TextContent;

        Click(cut, "W");
        cut.WaitForAssertion(() => Assert.Equal($"{monday:MMM dd yyyy} - {monday.AddDays(6):MMM dd yyyy}", range()), Wait);
        cut.Find(".col-2.text-right button").Click();

        cut.WaitForAssertion(() => Assert.Equal($"{monday.AddDays(7):MMM dd yyyy} - {monday.AddDays(13):MMM dd yyyy}", range()), Wait);
    }

    [Fact]
    public async Task All_shifts_step_from_the_period_shown_after_a_change_of_view()
    {
        await SignInAsync(_api);
        var cut = Show<ScheduleFull>();
        cut.WaitForAssertion(() => Assert.Equal("Downtown Terminal", cut.Find("select option:checked").TextContent), Wait);

        // Day view, back to the last day of the month before, then the month view and one step on.
        var range = () => cut.Find(".text-light small").TextContent;
        cut.Find("a.link").Click();
        // Steps back a day at a time, checking each label, and stops after the click that leaves
        // this month.
        for (var day = DateTime.Today; day.Month == DateTime.Today.Month; day = day.AddDays(-1))
        {
            cut.WaitForAssertion(() => Assert.Equal(day.ToString("MMM dd yyyy"), range()), Wait);
            cut.Find(".col-2.text-left button").Click();
        }
        var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        cut.WaitForAssertion(() => Assert.Equal(month.AddDays(-1).ToString("MMM dd yyyy"), range()), Wait);
        // Month view keeps the period reached, so its range starts on the first of the previous
        // month.
        cut.FindAll("button").Single(b => b.TextContent == "M").Click();
        cut.WaitForAssertion(() => Assert.StartsWith(month.AddMonths(-1).ToString("MMM dd yyyy"), range()), Wait);
        cut.Find(".col-2.text-right button").Click();

        // One step on from the previous month gives this whole month.
        cut.WaitForAssertion(() => Assert.Equal(MonthRange(month), range()), Wait);
    }

    [Fact]
    public async Task A_refused_action_shows_the_servers_reason_and_stays_on_the_shift()
    {
        await SignInAsync(_api);
        var shift = Add(9181, 101, Ahead(306), 8, 16, "Bay 9181", needsApproval: true);
        var cut = Show<ScheduleDetail>(("Id", 9181));
        cut.WaitForAssertion(() => Assert.Contains("OK (Approve)", cut.Markup), Wait);
        // Approved meanwhile, on another device.
        shift.EmpApproved = true;

        // The shift was marked approved after the page loaded, so the server refuses and its
        // reason appears in a notification.
        Click(cut, "OK (Approve)");

        cut.WaitForAssertion(() => Assert.Contains("This shift has nothing to approve.", cut.Find(".k-notification").TextContent), Wait);
        // No navigation took place, so the page stays on the shift.
        Assert.Empty(Services.GetRequiredService<BunitNavigationManager>().History);
    }
}
