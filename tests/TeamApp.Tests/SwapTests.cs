/*
 * Shifts and swap posts are put straight into the shared store under its lock. The swapboard list,
 * the Swapboard page or ScheduleDetail is then rendered in MainLayout. Buttons are clicked by the
 * text they end with, and the tests check the same Shift objects and store lists the server
 * changes. Most tests run as Amy. Some sign in as Ben, and OfferAsync makes Amy's offer from a
 * second device. All days fall 120 or more days ahead, so these shifts stay clear of other tests'
 * data.
 */
using AngleSharp.Dom;
using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Storage;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.ViewModels;
using TeamApp.Pages.Schedule;
using TeamApp.Pages.Swapboard;
using TeamApp.Services.Services;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.User;
using TeamApp.State.View.MainLayout;
using TeamWork.Core;
using TeamWorkApi.Store;

namespace TeamApp.Tests;

/// <summary>
/// The swapboard through the real pages in the real layout, against the stand-in server. Each test
/// puts shifts of its own on days of its own (ids 9400 and up, days 120 and up), as the store is
/// shared.
/// </summary>
[Collection("StandIn")]
public class SwapTests(StandInServer server) : StandInPageTests(server)
{
    const int Amy = 101, Ben = 102;

    TeamStore Store => _server.Store;

    /// <summary>
    /// Midnight of the day, counted from today. Shift hours are added to it.
    /// </summary>
    static DateTime Day(int day) => DateTime.Today.AddDays(day);

    /// <summary>
    /// A shift at Downtown Terminal (of no one for an open shift) from the hour on the day, put up on
    /// the swapboard by its employee when an action is given.
    /// </summary>
    Shift AddShift(int id, int? employeeId, int day, int from = 7, int hours = 8, SwapActionType? post = null)
    {
        // The station name "Dock " + id gives each shift text that Row can search for. For
        // example, AddShift(9402, Ben, 120, 23) runs from 23:00 on day 120 to 07:00 on day 121.
        // EmpName is null for an open shift.
        var shift = new Shift
        {
            Id = id, EmployeeId = employeeId, LocId = 10, LocName = "Downtown Terminal", StnName = "Dock " + id, Title = "Loading",
            Start = Day(day).AddHours(from), End = Day(day).AddHours(from + hours), Hours = hours, IsEnabled = true,
            EmpName = Store.Data.Employees.FirstOrDefault(e => e.Id == employeeId)?.FullName
        };
        // The server's request handlers work on the same store, and the lock keeps these adds from
        // clashing with them.
        lock (Store.Lock)
        {
            Store.Data.Shifts.Add(shift);
            // The post takes the shift's id as its own. employeeId!.Value throws for an open
            // shift, so only shifts with an employee can be posted here.
            if (post != null)
                Store.Data.SwapPosts.Add(new SwapPost { Id = id, ShiftId = id, EmployeeId = employeeId!.Value, Action = post.Value, TradeNote = "Note " + id });
        }
        return shift;
    }

    /// <summary>
    /// The swapboard's list of the day, as the page shows it in day view.
    /// </summary>
    IRenderedComponent<MainLayout> Board(int day) => Show<SwapboardListComponent>(
        (nameof(SwapboardListComponent.StartDate), Day(day)),
        (nameof(SwapboardListComponent.EndDate), (DateTime?)Day(day + 1).AddSeconds(-1)),
        (nameof(SwapboardListComponent.Range), "d"));

    /// <summary>
    /// Returns null when the shift is not listed, which tests use to prove it left the board.
    /// </summary>
    static IElement Row(IRenderedComponent<MainLayout> cut, Shift shift) =>
        cut.FindAll("table.tb-scroll > tbody > tr").SingleOrDefault(r => r.TextContent.Contains(shift.StnName));

    /// <summary>
    /// Each try looks the scope up again, so a row that was re-rendered is found anew. EndsWith
    /// lets "Trade" match "Check Trade"; the first match in document order is clicked.
    /// </summary>
    static void Click(IRenderedComponent<MainLayout> cut, string text, Func<IElement> scope = null) =>
        cut.WaitForAssertion(() => (scope == null ? cut.FindAll("button") : (IEnumerable<IElement>)scope().QuerySelectorAll("button"))
            .First(b => b.TextContent.Trim().EndsWith(text)).Click(), Wait);

    /// <summary>
    /// The last window in the markup is the dialog opened most recently. It throws if none is open.
    /// </summary>
    static IElement Window(IRenderedComponent<MainLayout> cut) => cut.FindAll(".k-window").Last();

    [Fact]
    public async Task The_swapboard_lists_the_days_board_shifts_and_counts_them_by_day()
    {
        await SignInAsync(_api);
        var open = AddShift(9400, null, 120);
        var swap = AddShift(9401, Ben, 120, 15, post: SwapActionType.Swap);
        var trade = AddShift(9402, Ben, 120, 23, post: SwapActionType.TradeOnly);
        var mine = AddShift(9403, Amy, 120, 1, 4);
        var notPosted = AddShift(9404, Ben, 120, 7);
        // The page opens on the day last chosen.
        await SecureStorage.SetAsync("sch_UserSelections", Newtonsoft.Json.JsonConvert.SerializeObject(new Swapboard.UserSelectionDTO
        { StartDate = Day(120), EndDate = Day(121).AddSeconds(-1), Range = "d", DaySelected = true }));

        var cut = Show<Swapboard>();

        // Three shifts are expected on the board: the open one, the swap and the trade. Amy's own
        // shift and Ben's unposted one are left off.
        cut.WaitForAssertion(() => Assert.Contains("Shifts: 3", cut.Markup), Wait);
        Assert.Contains("Open shift", Row(cut, open).TextContent);
        Assert.Contains("Up for swap", Row(cut, swap).TextContent);
        Assert.Contains("Check Trade", Row(cut, trade).TextContent);
        Assert.Null(Row(cut, mine));
        Assert.Null(Row(cut, notPosted));
        var count = (await _api.ShiftService.GetSwapboardCounts(Day(120))).Data.Single(c => c.Date == Day(120));
        // The service's counts for day 120 are expected to be 1 shift and 3 swaps.
        Assert.Equal((1, 3), (count.ShiftCount, count.SwapCount));
    }

    [Fact]
    public async Task Claiming_a_shift_up_for_swap_moves_it_to_the_employee_and_off_the_board()
    {
        await SignInAsync(_api);
        var shift = AddShift(9410, Ben, 121, post: SwapActionType.Swap);
        var cut = Board(121);

        // Check must come before Claim; Claim is clicked from the same row.
        Click(cut, "Check", () => Row(cut, shift));
        Click(cut, "Claim", () => Row(cut, shift));

        // shift is the store's object, so the server's reassignment shows here.
        cut.WaitForAssertion(() => Assert.Equal(Amy, shift.EmployeeId), Wait);
        Assert.Equal("Amy Adams", shift.EmpName);
        // Claiming also removes the swap post.
        Assert.Null(Store.PostOf(shift.Id));
        cut.WaitForAssertion(() => Assert.Null(Row(cut, shift)), Wait);
    }

    [Fact]
    public async Task An_open_shift_is_requested_for_approval_and_stays_open()
    {
        await SignInAsync(_api);
        var shift = AddShift(9420, null, 122);
        var cut = Board(122);

        Click(cut, "Check", () => Row(cut, shift));
        Click(cut, "Request", () => Row(cut, shift));

        cut.WaitForAssertion(() => Assert.Contains("awaiting approval", Row(cut, shift).TextContent), Wait);
        // A request is recorded, but the shift keeps no employee until it is approved.
        Assert.Single(Store.Data.SwapRequests, r => r.ShiftId == shift.Id && r.EmployeeId == Amy);
        Assert.Null(shift.EmployeeId);
    }

    [Fact]
    public async Task Each_checked_shift_is_claimed_or_requested_as_its_own_check_says()
    {
        await SignInAsync(_api);
        var swap = AddShift(9600, Ben, 150, post: SwapActionType.Swap);
        var open = AddShift(9601, null, 150, 16);
        var cut = Board(150);

        Click(cut, "Check", () => Row(cut, swap));
        Click(cut, "Check", () => Row(cut, open));
        // Each row keeps its own check result. The open shift offers Request even after the swap
        // row was checked.
        cut.WaitForAssertion(() => Assert.Contains(Row(cut, open).QuerySelectorAll("button"), b => b.TextContent == "Request"), Wait);
        Click(cut, "Claim", () => Row(cut, swap));

        cut.WaitForAssertion(() => Assert.Equal(Amy, swap.EmployeeId), Wait);
        // Claiming the swap shift files no request for it.
        Assert.DoesNotContain(Store.Data.SwapRequests, r => r.ShiftId == swap.Id);
    }

    [Fact]
    public async Task A_shift_overlapping_ones_own_cannot_be_claimed_and_the_checks_say_why()
    {
        await SignInAsync(_api);
        // Amy works 07:00–15:00. The open shift runs 09:00–17:00, so the two overlap.
        AddShift(9430, Amy, 123, 7);
        var shift = AddShift(9431, null, 123, 9);
        var cut = Board(123);

        Click(cut, "Check", () => Row(cut, shift));

        cut.WaitForAssertion(() => Assert.Contains("Cannot Claim", Row(cut, shift).TextContent), Wait);
        Assert.Contains("It overlaps your shift at Dock 9430", Window(cut).TextContent);
        // Neither Claim nor Request is offered on a shift that overlaps.
        Assert.DoesNotContain(Row(cut, shift).QuerySelectorAll("button"), b => b.TextContent is "Claim" or "Request");
    }

    [Fact]
    public async Task Ones_own_shift_goes_up_for_trade_from_its_detail()
    {
        await SignInAsync(_api);
        var shift = AddShift(9440, Amy, 124);
        // Opens the shift's detail page by its id.
        var cut = Show<ScheduleDetail>((nameof(ScheduleDetail.Id), shift.Id));

        Click(cut, "SWAP");
        Click(cut, "Trade");
        cut.Find("textarea").Input("Any weekday");
        Click(cut, "Save");

        cut.WaitForAssertion(() => Assert.NotNull(Store.PostOf(shift.Id)), Wait);
        var post = Store.PostOf(shift.Id);
        // The post's deadline is expected to be 2 hours before the start, so 05:00 for this 07:00
        // shift.
        Assert.Equal((SwapActionType.TradeOnly, Amy, "Any weekday", shift.Start.AddHours(-2)), (post.Action, post.EmployeeId, post.TradeNote, post.Deadline));
    }

    [Fact]
    public async Task Reclaiming_takes_ones_shift_off_the_board()
    {
        await SignInAsync(_api);
        var shift = AddShift(9450, Amy, 125, post: SwapActionType.Swap);
        var cut = Board(125);

        // Amy's own posted shift offers Reclaim. It stays hers and its post is removed.
        Click(cut, "Reclaim", () => Row(cut, shift));

        cut.WaitForAssertion(() => Assert.Null(Row(cut, shift)), Wait);
        Assert.Null(Store.PostOf(shift.Id));
        Assert.Equal(Amy, shift.EmployeeId);
    }

    [Fact]
    public async Task An_offer_of_ones_own_shift_is_checked_and_made_for_a_trade()
    {
        await SignInAsync(_api);
        var trade = AddShift(9460, Ben, 126, post: SwapActionType.TradeOnly);
        var mine = AddShift(9461, Amy, 127);
        var cut = Board(126);

        Click(cut, "Check Trade", () => Row(cut, trade));
        // Picks Amy's shift on day 127 as the offer. The retry covers the window's select not
        // being rendered yet.
        cut.WaitForAssertion(() => Window(cut).QuerySelector("select")!.Change(mine.Id.ToString()), Wait);
        Click(cut, "CHECK", () => Window(cut));
        // The check must report "Schedule - Ok" before OFFER is clicked.
        cut.WaitForAssertion(() => Assert.Contains("Schedule - Ok", Window(cut).TextContent), Wait);
        Click(cut, "OFFER", () => Window(cut));

        cut.WaitForAssertion(() => Assert.Single(Store.Data.TradeOffers, o => o.TradeId == trade.Id && o.ShiftId == mine.Id && o.EmployeeId == Amy), Wait);
        // A successful offer returns to the swapboard.
        cut.WaitForAssertion(() => Assert.EndsWith("/swapboard", Services.GetRequiredService<NavigationManager>().Uri), Wait);
    }

    [Fact]
    public async Task The_offer_form_shows_again_after_ones_own_trade_was_opened()
    {
        // This test runs as Ben. Amy's trade gets the offer form, while Ben's own trade opens
        // without it.
        await SignInAsync(_api, "ben", "ben-pass-2");
        var amys = AddShift(9520, Amy, 140, post: SwapActionType.TradeOnly);
        var bens = AddShift(9521, Ben, 140, 16, post: SwapActionType.TradeOnly);
        // A shift of Ben's on another day, so he has something he could offer.
        AddShift(9522, Ben, 141);
        var cut = Board(140);
        var offerForm = () => Assert.NotNull(Window(cut).QuerySelector("select"));

        Click(cut, "Check Trade", () => Row(cut, amys));
        cut.WaitForAssertion(offerForm, Wait);
        // A click on the overlay closes the open window.
        cut.Find(".k-overlay").Click();
        Click(cut, "My Trade", () => Row(cut, bens));
        cut.WaitForAssertion(() => Assert.Null(Window(cut).QuerySelector("select")), Wait);
        cut.Find(".k-overlay").Click();
        Click(cut, "Check Trade", () => Row(cut, amys));

        // The offer form is expected again, so opening one's own trade must not hide it for later
        // windows.
        cut.WaitForAssertion(offerForm, Wait);
    }

    /// <summary>
    /// Amy offers her shift on the second day for Ben's trade on the first; this device signs in as Ben.
    /// </summary>
    async Task<(Shift Trade, Shift Offered, TradeOffer Offer)> OfferAsync(int id, int day)
    {
        var trade = AddShift(id, Ben, day, post: SwapActionType.TradeOnly);
        var offered = AddShift(id + 1, Amy, day + 1);
        // Amy offers from a second device. _api can then sign in as Ben without ending her
        // session.
        var (_, amy) = _server.NewDevice();
        await SignInAsync(amy);
        // The last argument ties the offer to Ben's trade.
        Assert.True((await amy.ShiftService.PutShiftSwapAdd(offered.Id, null, "Mine for yours", null, trade.Id)).Success);
        await SignInAsync(_api, "ben", "ben-pass-2");
        // Returns the store's objects, so a test can later check that the same offer was removed.
        return (trade, offered, Store.Data.TradeOffers.Single(o => o.ShiftId == offered.Id));
    }

    [Fact]
    public async Task Accepting_an_offer_exchanges_the_two_shifts_and_ends_the_trade()
    {
        var (trade, offered, offer) = await OfferAsync(9470, 128);
        var cut = Board(128);

        Click(cut, "My Trade", () => Row(cut, trade));
        Click(cut, "View", () => Window(cut));
        cut.WaitForAssertion(() => Assert.Contains("The trade can be made.", Window(cut).TextContent), Wait);
        Click(cut, "ACCEPT", () => Window(cut));

        // Accepting swaps the two employees on the store's shift objects.
        cut.WaitForAssertion(() => Assert.Equal((Amy, Ben), (trade.EmployeeId, offered.EmployeeId)), Wait);
        Assert.Null(Store.PostOf(trade.Id));
        Assert.DoesNotContain(offer, Store.Data.TradeOffers);
    }

    [Fact]
    public async Task Declining_an_offer_removes_it_and_keeps_the_shifts()
    {
        var (trade, offered, offer) = await OfferAsync(9480, 130);
        var cut = Board(130);

        Click(cut, "My Trade", () => Row(cut, trade));
        Click(cut, "View", () => Window(cut));
        Click(cut, "DECLINE", () => Window(cut));

        cut.WaitForAssertion(() => Assert.DoesNotContain(offer, Store.Data.TradeOffers), Wait);
        Assert.Equal((Ben, Amy), (trade.EmployeeId, offered.EmployeeId));
        // Declining keeps the trade on the board.
        Assert.NotNull(Store.PostOf(trade.Id));
    }

    [Fact]
    public async Task Withdrawing_ones_offer_removes_it()
    {
        var (trade, _, offer) = await OfferAsync(9490, 132);
        // OfferAsync left this device signed in as Ben, so it signs in again as Amy to withdraw
        // her offer.
        await SignInAsync(_api);
        var cut = Board(132);

        Click(cut, "Check Trade", () => Row(cut, trade));
        Click(cut, "Withdraw", () => Window(cut));

        cut.WaitForAssertion(() => Assert.DoesNotContain(offer, Store.Data.TradeOffers), Wait);
        Assert.NotNull(Store.PostOf(trade.Id));
    }

    [Theory]
    [InlineData(9500, 134, SwapActionType.Swap, "Claim")]
    [InlineData(9510, 136, null, "Request")]
    public async Task The_first_part_of_a_split_shift_is_claimed_or_requested(int id, int day, SwapActionType? post, string action)
    {
        await SignInAsync(_api);
        // With no post, the shift is open with no employee. With a post, it is Ben's.
        var shift = AddShift(id, post == null ? null : Ben, day, 7, 8, post);
        var cut = Board(day);

        Click(cut, "Check", () => Row(cut, shift));
        Click(cut, "Split", () => Row(cut, shift));
        // The split falls at the middle time offered: 11 AM.
        Click(cut, "Check", () => Window(cut));
        Click(cut, action, () => Window(cut));

        // The first part runs from 07:00 to the 11:00 split, so 4 hours of the 8-hour shift.
        var part = (Day(day).AddHours(7), Day(day).AddHours(11));
        if (post != null)
        {
            cut.WaitForAssertion(() => Assert.Single(Store.Data.Shifts, s => s.EmployeeId == Amy && (s.Start, s.End) == part), Wait);
            // After a claim, Amy gets a new 07:00–11:00 shift. Ben's shift now starts at 11:00
            // with 4 hours left.
            Assert.Equal((Day(day).AddHours(11), 4d, Ben), (shift.Start, shift.Hours, shift.EmployeeId));
        }
        else
        {
            // A request records only the first part's times and leaves the open shift without an
            // employee.
            cut.WaitForAssertion(() => Assert.Single(Store.Data.SwapRequests, r => r.ShiftId == id && (r.Start, r.End) == part), Wait);
            Assert.Null(shift.EmployeeId);
        }
    }
}
