/*
 * Amy (the default sign-in) gets leave in one of two ways: through the leave service in
 * RequestAsync, or through the LeaveDetails page. The Leave or LeaveDetails page is then rendered
 * in MainLayout, and the tests check the markup, the bUnit navigation history and the server's
 * store. Requests made through the service use day offsets 30, 40 and 50, so they never overlap in
 * the shared store.
 */
using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.ViewModels;
using TeamApp.Pages.Leave;
using TeamApp.Services.Services;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.User;
using TeamApp.State.View.MainLayout;
using TeamWork.Core;
using TeamWorkApi.Store;

namespace TeamApp.Tests;

/// <summary>
/// Amy's leave through the real leave pages in the real layout, against the stand-in server. Each
/// test books days of its own, as the server's store is shared and refuses overlapping leave.
/// </summary>
[Collection("StandIn")]
public class LeaveTests(StandInServer server) : StandInPageTests(server)
{
    /// <summary>
    /// The navigation manager from the bUnit services. Uri is the current address.
    /// </summary>
    NavigationManager Nav => Services.GetRequiredService<NavigationManager>();

    /// <summary>
    /// The page went last to the path.
    /// </summary>
    void WentTo(string path)
    {
        // First throws while no navigation has happened. Callers wrap this in WaitForAssertion, so
        // it retries until the page has navigated.
        Assert.EndsWith(path, Services.GetRequiredService<BunitNavigationManager>().History.First().Uri);
    }

    /// <summary>
    /// Amy asks for leave from the given day on through the service, as the detail page does.
    /// </summary>
    async Task<LeaveRequest> RequestAsync(int fromToday, int days, int typeId = 1)
    {
        // End counts the start day, so 2 days from day 30 covers days 30 and 31.
        var start = DateTime.Today.AddDays(fromToday);
        // Hours is not sent. That is why the list later shows "Hours: 0".
        var sent = await _api.LeaveService.PutEmpLeaveRequest(101, new LeaveRequest { Start = start, End = start.AddDays(days - 1), Days = days, TypeId = typeId });
        // On refusal, for example an overlap, the server's message becomes the failure text.
        Assert.True(sent.Success, sent.Message);
        // Returns the store's own object, so later server changes to it are visible to the caller.
        // Single fails if amy has two leaves starting on that day.
        return _server.Store.LeaveOf(101, start.Year).Single(l => l.Start == start);
    }

    /// <summary>
    /// The boxes of the hours of each day.
    /// </summary>
    const string DayHours = "td input.k-numerictextbox:not([placeholder])";

    /// <summary>
    /// The page component inside the layout, read to get the start date the page itself chose.
    /// </summary>
    static LeaveDetails Details(IRenderedComponent<MainLayout> cut) => cut.FindComponent<LeaveDetails>().Instance;

    [Fact]
    public async Task The_list_shows_the_requests_of_the_chosen_year_and_opens_one()
    {
        await SignInAsync(_api);
        var leave = await RequestAsync(30, 2);

        var cut = Show<Leave>();
        // The years offered are last year, this year and next year.
        cut.WaitForElement("select", Wait).Change((leave.Start.Year - DateTime.Today.Year + 1).ToString());

        // Single throws while no row, or more than one, shows this exact date range. So
        // WaitForAssertion keeps retrying until the list has loaded.
        AngleSharp.Dom.IElement Row() => cut.FindAll(".tb-scroll > tbody > tr").Single(r =>
            r.TextContent.Contains(leave.Start.ToString("ddd MMM dd, yyyy") + " - " + leave.End.ToString("ddd MMM dd, yyyy")));
        cut.WaitForAssertion(() => Row(), Wait);
        // Type Vacation comes from RequestAsync's default TypeId of 1.
        Assert.Contains("Days: 2 | Hours: 0 | Type: Vacation", Row().TextContent);
        Assert.Contains("REQUESTED", Row().TextContent);

        // The row is looked up again for the click, as the first year's load may render the list anew.
        cut.WaitForAssertion(() => { Row().QuerySelector("button")!.Click(); WentTo("/leave-detail/" + leave.Id); }, Wait);
    }

    [Fact]
    public async Task Viewing_a_request_shows_its_type_days_status_and_actions()
    {
        await SignInAsync(_api);
        var leave = await RequestAsync(40, 3);

        // A saved leave's id opens that request.
        var cut = Show<LeaveDetails>((nameof(LeaveDetails.LeaveId), leave.Id));

        cut.WaitForAssertion(() => Assert.Equal("3", cut.Find("input[placeholder='Days*']").GetAttribute("value")), Wait);
        Assert.Equal("Vacation", cut.Find("select option:checked").TextContent);
        // One hours box per day of the 3-day request.
        Assert.Equal(3, cut.FindAll(DayHours).Count);
        Assert.Equal("REQUESTED", cut.Find(".leave-data-status-requested").TextContent);
        // Among the buttons, only Delete and Save are expected, in that order.
        Assert.Equal(new[] { "Delete", "Save" }, cut.FindAll("button").Select(b => b.TextContent).Where(t => t is "Delete" or "Save"));
    }

    [Fact]
    public async Task A_new_request_gets_its_daily_hours_from_the_schedule()
    {
        await SignInAsync(_api);
        // A LeaveId of 0 opens a new, unsaved request.
        var cut = Show<LeaveDetails>((nameof(LeaveDetails.LeaveId), 0));
        var days = cut.WaitForElement("input[placeholder='Days*']", Wait);

        days.Change("2");

        // The start date is taken from the page rather than assumed, so the expected hours follow
        // whatever day the page defaults to.
        var start = Details(cut).ViewModel.Start;
        // Each day's expected hours are the sum of amy's shift hours that day in the store.
        var expected = new[] { start, start.AddDays(1) }.Select(d => _server.Store.ShiftsOn(101, d).Sum(s => s.Hours)).ToList();
        cut.WaitForAssertion(() => Assert.Equal(expected, cut.FindAll(DayHours).Select(i => double.Parse(i.GetAttribute("value")))), Wait);
        // The total Hours box is expected to equal the sum of the daily boxes.
        Assert.Equal(expected.Sum(), double.Parse(cut.Find("input[placeholder='Hours']").GetAttribute("value")));
    }

    [Fact]
    public async Task Submitting_a_new_request_saves_it_and_returns_to_the_list()
    {
        await SignInAsync(_api);
        var cut = Show<LeaveDetails>((nameof(LeaveDetails.LeaveId), 0));
        // Picks the leave type option with value 0. The assertion below expects it to be saved as
        // Vacation.
        cut.WaitForElement("select", Wait).Change("0");

        cut.FindAll("button").Single(b => b.TextContent == "Save").Click();

        cut.WaitForAssertion(() => WentTo("/leave"), Wait);
        var start = Details(cut).ViewModel.Start;
        var saved = _server.Store.LeaveOf(101, start.Year).Single(l => l.Start == start);
        Assert.Equal(((int)LeaveStatusType.Requested, "Vacation"), (saved.Status.Value, saved.TypeName));
        // The saved hours equal the start day's shift hours alone, since the page's new request is
        // saved with its default length.
        Assert.Equal(_server.Store.ShiftsOn(101, start).Sum(s => s.Hours), saved.Hours);
    }

    [Fact]
    public async Task Saving_without_a_leave_type_shows_the_pages_messages_and_saves_nothing()
    {
        await SignInAsync(_api);
        // Counts every leave in the store, so any save at all would show up as a change.
        var before = _server.Store.Data.Leave.Count;
        var cut = Show<LeaveDetails>((nameof(LeaveDetails.LeaveId), 0));

        // The click is retried because the Save button may not be rendered yet.
        cut.WaitForAssertion(() => cut.FindAll("button").Single(b => b.TextContent == "Save").Click(), Wait);

        cut.WaitForAssertion(() => Assert.Contains("Could not save Leave", cut.Markup), Wait);
        Assert.Contains("The Leave Type field is required.", cut.Markup);
        Assert.Equal(before, _server.Store.Data.Leave.Count);
        // The address still ends with "/", so the page never navigated away.
        Assert.EndsWith("/", Nav.Uri);
    }

    [Fact]
    public async Task Cancelling_a_request_marks_it_cancelled_and_returns_to_the_list()
    {
        await SignInAsync(_api);
        var leave = await RequestAsync(50, 1);
        var cut = Show<LeaveDetails>((nameof(LeaveDetails.LeaveId), leave.Id));

        cut.WaitForAssertion(() => cut.FindAll("button").Single(b => b.TextContent == "Delete").Click(), Wait);

        cut.WaitForAssertion(() => WentTo("/leave"), Wait);
        // leave is the store's own object, so the server's cancel shows on it directly.
        Assert.Equal(("Cancelled", false, false), (leave.StatusText, leave.CanEdit, leave.CanDelete));
    }
}
