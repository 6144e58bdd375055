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

    static DateTime Day(int day) => DateTime.Today.AddDays(day);

    /// <summary>
    /// A shift at Downtown Terminal (of no one for an open shift) from the hour on the day, put up on
    /// the swapboard by its employee when an action is given.
    /// </summary>
    Shift AddShift(int id, int? employeeId, int day, int from = 7, int hours = 8, SwapActionType? post = null)
    {
        var shift = new Shift
        {
            Id = id, EmployeeId = employeeId, LocId = 10, LocName = "Downtown Terminal", StnName = "Dock " + id, Title = "Loading",
            Start = Day(day).AddHours(from), End = Day(day).AddHours(from + hours), Hours = hours, IsEnabled = true,
            EmpName = Store.Data.Employees.FirstOrDefault(e => e.Id == employeeId)?.FullName
        };
        lock (Store.Lock)
        {
            Store.Data.Shifts.Add(shift);
            if (post != null)
                Store.Data.SwapPosts.Add(new SwapPost { Id = id, ShiftId = id, EmployeeId = employeeId!.Value, Action = post.Value, TradeNote = "Note " + id });
        }
        return shift;
    }

    IRenderedComponent<MainLayout> Show(RenderFragment page) => Render<MainLayout>(layout => layout.Add(l => l.Body, page));

    /// <summary>
    /// The swapboard's list of the day, as the page shows it in day view.
    /// </summary>
    IRenderedComponent<MainLayout> Board(int day) => Show(body =>
    {
        body.OpenComponent<SwapboardListComponent>(0);
        body.AddComponentParameter(1, nameof(SwapboardListComponent.StartDate), Day(day));
        body.AddComponentParameter(2, nameof(SwapboardListComponent.EndDate), (DateTime?)Day(day + 1).AddSeconds(-1));
        body.AddComponentParameter(3, nameof(SwapboardListComponent.Range), "d");
        body.CloseComponent();
    });

    static IElement Row(IRenderedComponent<MainLayout> cut, Shift shift) =>
        cut.FindAll("table.tb-scroll > tbody > tr").SingleOrDefault(r => r.TextContent.Contains(shift.StnName));

    static void Click(IRenderedComponent<MainLayout> cut, string text, Func<IElement> scope = null) =>
        cut.WaitForAssertion(() => (scope == null ? cut.FindAll("button") : (IEnumerable<IElement>)scope().QuerySelectorAll("button"))
            .First(b => b.TextContent.Trim().EndsWith(text)).Click(), Wait);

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

        var cut = Show(body => { body.OpenComponent<Swapboard>(0); body.CloseComponent(); });

        cut.WaitForAssertion(() => Assert.Contains("Shifts: 3", cut.Markup), Wait);
        Assert.Contains("Open shift", Row(cut, open).TextContent);
        Assert.Contains("Up for swap", Row(cut, swap).TextContent);
        Assert.Contains("Check Trade", Row(cut, trade).TextContent);
        Assert.Null(Row(cut, mine));
        Assert.Null(Row(cut, notPosted));
        var count = (await _api.ShiftService.GetSwapboardCounts(Day(120))).Data.Single(c => c.Date == Day(120));
        Assert.Equal((1, 3), (count.ShiftCount, count.SwapCount));
    }

    [Fact]
    public async Task Claiming_a_shift_up_for_swap_moves_it_to_the_employee_and_off_the_board()
    {
        await SignInAsync(_api);
        var shift = AddShift(9410, Ben, 121, post: SwapActionType.Swap);
        var cut = Board(121);

        Click(cut, "Check", () => Row(cut, shift));
        Click(cut, "Claim", () => Row(cut, shift));

        cut.WaitForAssertion(() => Assert.Equal(Amy, shift.EmployeeId), Wait);
        Assert.Equal("Amy Adams", shift.EmpName);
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
        Assert.Single(Store.Data.SwapRequests, r => r.ShiftId == shift.Id && r.EmployeeId == Amy);
        Assert.Null(shift.EmployeeId);
    }

    [Fact]
    public async Task A_shift_overlapping_ones_own_cannot_be_claimed_and_the_checks_say_why()
    {
        await SignInAsync(_api);
        AddShift(9430, Amy, 123, 7);
        var shift = AddShift(9431, null, 123, 9);
        var cut = Board(123);

        Click(cut, "Check", () => Row(cut, shift));

        cut.WaitForAssertion(() => Assert.Contains("Cannot Claim", Row(cut, shift).TextContent), Wait);
        Assert.Contains("It overlaps your shift at Dock 9430", Window(cut).TextContent);
        Assert.DoesNotContain(Row(cut, shift).QuerySelectorAll("button"), b => b.TextContent is "Claim" or "Request");
    }

    [Fact]
    public async Task Ones_own_shift_goes_up_for_trade_from_its_detail()
    {
        await SignInAsync(_api);
        var shift = AddShift(9440, Amy, 124);
        var cut = Show(body => { body.OpenComponent<ScheduleDetail>(0); body.AddComponentParameter(1, nameof(ScheduleDetail.Id), shift.Id); body.CloseComponent(); });

        Click(cut, "SWAP");
        Click(cut, "Trade");
        cut.Find("textarea").Input("Any weekday");
        Click(cut, "Save");

        cut.WaitForAssertion(() => Assert.NotNull(Store.PostOf(shift.Id)), Wait);
        var post = Store.PostOf(shift.Id);
        Assert.Equal((SwapActionType.TradeOnly, Amy, "Any weekday", shift.Start.AddHours(-2)), (post.Action, post.EmployeeId, post.TradeNote, post.Deadline));
    }

    [Fact]
    public async Task Reclaiming_takes_ones_shift_off_the_board()
    {
        await SignInAsync(_api);
        var shift = AddShift(9450, Amy, 125, post: SwapActionType.Swap);
        var cut = Board(125);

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
        cut.WaitForAssertion(() => Window(cut).QuerySelector("select")!.Change(mine.Id.ToString()), Wait);
        Click(cut, "CHECK", () => Window(cut));
        cut.WaitForAssertion(() => Assert.Contains("Schedule - Ok", Window(cut).TextContent), Wait);
        Click(cut, "OFFER", () => Window(cut));

        cut.WaitForAssertion(() => Assert.Single(Store.Data.TradeOffers, o => o.TradeId == trade.Id && o.ShiftId == mine.Id && o.EmployeeId == Amy), Wait);
        cut.WaitForAssertion(() => Assert.EndsWith("/swapboard", Services.GetRequiredService<NavigationManager>().Uri), Wait);
    }

    /// <summary>
    /// Amy offers her shift on the second day for Ben's trade on the first; this device signs in as Ben.
    /// </summary>
    async Task<(Shift Trade, Shift Offered, TradeOffer Offer)> OfferAsync(int id, int day)
    {
        var trade = AddShift(id, Ben, day, post: SwapActionType.TradeOnly);
        var offered = AddShift(id + 1, Amy, day + 1);
        var (_, amy) = _server.NewDevice();
        await SignInAsync(amy);
        Assert.True((await amy.ShiftService.PutShiftSwapAdd(offered.Id, null, "Mine for yours", null, trade.Id)).Success);
        await SignInAsync(_api, "ben", "ben-pass-2");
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
        Assert.NotNull(Store.PostOf(trade.Id));
    }

    [Fact]
    public async Task Withdrawing_ones_offer_removes_it()
    {
        var (trade, _, offer) = await OfferAsync(9490, 132);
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
        var shift = AddShift(id, post == null ? null : Ben, day, 7, 8, post);
        var cut = Board(day);

        Click(cut, "Check", () => Row(cut, shift));
        Click(cut, "Split", () => Row(cut, shift));
        // The split falls at the middle time offered: 11 AM.
        Click(cut, "Check", () => Window(cut));
        Click(cut, action, () => Window(cut));

        var part = (Day(day).AddHours(7), Day(day).AddHours(11));
        if (post != null)
        {
            cut.WaitForAssertion(() => Assert.Single(Store.Data.Shifts, s => s.EmployeeId == Amy && (s.Start, s.End) == part), Wait);
            Assert.Equal((Day(day).AddHours(11), 4d, Ben), (shift.Start, shift.Hours, shift.EmployeeId));
        }
        else
        {
            cut.WaitForAssertion(() => Assert.Single(Store.Data.SwapRequests, r => r.ShiftId == id && (r.Start, r.End) == part), Wait);
            Assert.Null(shift.EmployeeId);
        }
    }

    [Fact]
    public async Task A_claim_is_refused_for_a_changed_shift_a_trade_only_shift_an_open_shift_and_twice_asked()
    {
        await SignInAsync(_api);
        var moved = AddShift(9600, Ben, 140, post: SwapActionType.Swap);
        var checkSum = TeamStore.CheckSumOf(moved);
        moved.Start = moved.Start.AddHours(1);
        var tradeOnly = AddShift(9601, Ben, 141, post: SwapActionType.TradeOnly);
        var open = AddShift(9602, null, 142);
        var shifts = _api.ShiftService;

        var check = (await shifts.GetEmpSwapShiftClaim(moved.Id, 10, checkSum)).Data;
        Assert.False(check.CanSwap);
        Assert.Contains(check.Checks, c => c.Text == "The shift is unchanged since it was listed" && !c.Passed);
        Assert.False((await shifts.PutSwapShiftClaim(tradeOnly.Id, 10, null)).Success);
        Assert.True((await shifts.GetEmpSwapShiftClaim(open.Id, 10, TeamStore.CheckSumOf(open))).Data.ApprovalRequired);
        Assert.False((await shifts.PutSwapShiftClaim(open.Id, 10, null)).Success);
        Assert.True((await shifts.PutSwapShiftRequest(open.Id, 10, null)).Success);
        Assert.False((await shifts.PutSwapShiftRequest(open.Id, 10, null)).Success);
        Assert.Equal((Ben, (int?)null), (tradeOnly.EmployeeId, open.EmployeeId));
    }

    [Fact]
    public async Task Only_ones_own_future_shift_goes_up_once_a_trade_needs_a_deadline_and_only_its_employee_takes_it_back()
    {
        await SignInAsync(_api);
        var mine = AddShift(9610, Amy, 143);
        var bens = AddShift(9611, Ben, 143, 16, post: SwapActionType.Swap);
        var shifts = _api.ShiftService;

        Assert.False((await shifts.PutShiftSwap(bens.Id, new SwapAction { action = SwapActionType.Swap })).Success);
        Assert.False((await shifts.PutShiftSwap(mine.Id, new SwapAction { action = SwapActionType.TradeOnly })).Success);
        // Cara works at another location.
        Assert.False((await shifts.PutShiftSwap(mine.Id, new SwapAction { action = SwapActionType.Swap, toLocalEmpId = 1003 })).Success);
        Assert.False((await shifts.GetShiftSwapValidate(mine.Id, 1003, null)).Data.CanTrade);
        Assert.True((await shifts.PutShiftSwap(mine.Id, new SwapAction { action = SwapActionType.Swap, toLocalEmpId = 1002 })).Success);
        Assert.False((await shifts.PutShiftSwap(mine.Id, new SwapAction { action = SwapActionType.Swap })).Success);
        Assert.False((await shifts.ReclaimShiftSwap(bens.Id)).Success);
        Assert.Equal(1002, Store.PostOf(mine.Id).ToLocalEmpId);
        Assert.NotNull(Store.PostOf(bens.Id));

        // Offered to Ben alone: not on Cara's board, on Ben's, and counted as directed to him.
        var (_, ben) = _server.NewDevice();
        await SignInAsync(ben, "ben", "ben-pass-2");
        Assert.Contains((await ben.ShiftService.GetEmpSwapBoardAllList(Day(143), "d")).Data, s => s.Id == mine.Id && s.SwapText.EndsWith("offered to you"));
        Assert.True((await ben.ShiftService.GetSwapboardCounts(Day(143))).Data.Single(c => c.Date == Day(143)).SwapToYou);
    }

    [Fact]
    public async Task Offers_are_refused_for_ones_own_trade_and_after_the_deadline_and_an_accept_rechecks_overlaps()
    {
        var (trade, offered, offer) = await OfferAsync(9620, 144);
        var shifts = _api.ShiftService;
        var bensOwn = AddShift(9622, Ben, 146);

        // Ben, the trade's employee, offers for his own trade.
        Assert.False((await shifts.PutShiftSwapAdd(bensOwn.Id, null, null, null, trade.Id)).Success);
        Assert.False((await shifts.PutShiftSwapWithdraw(offer.Id, offered.Id)).Success);
        // Amy got a shift overlapping Ben's since she offered.
        AddShift(9623, Amy, 144, 10);
        var view = (await shifts.GetShiftViewOffer(trade.Id, trade.Id, offer.Id, offered.Id)).Data;
        Assert.False(view.CanTrade);
        Assert.Contains("It overlaps Amy Adams's shift at Dock 9623", view.TradeStatus);
        Assert.False((await shifts.PutShiftOfferAccept(offer.Id)).Success);
        Assert.Equal((Ben, Amy), (trade.EmployeeId, offered.EmployeeId));

        Store.PostOf(trade.Id).Deadline = DateTime.Now.AddDays(-1);
        var (_, amy) = _server.NewDevice();
        await SignInAsync(amy);
        Assert.False((await amy.ShiftService.GetShiftOfferView(trade.Id, 10, null)).Data.CanTrade);
        Assert.False((await amy.ShiftService.PutShiftOfferDecline(offer.Id, "no")).Success);
        Assert.Contains(offer, Store.Data.TradeOffers);
    }

    [Theory]
    [InlineData(7, 8)]
    [InlineData(9, 13)]
    [InlineData(8, 15)]
    public async Task A_split_part_must_be_an_end_of_the_shift_leaving_both_pieces_two_hours_long(int from, int to)
    {
        await SignInAsync(_api);
        var shift = AddShift(9630 + from, Ben, 147 + from, 7, 8, SwapActionType.Swap);

        var check = (await _api.ShiftService.GetShiftSplitChecks(shift.Id, 10, null, Day(147 + from).AddHours(from), Day(147 + from).AddHours(to), null)).Data;

        Assert.False(check.CanSwap);
        Assert.False((await _api.ShiftService.PutShiftClaimSplit(shift.Id, 10, null, Day(147 + from).AddHours(from), Day(147 + from).AddHours(to), null)).Success);
        Assert.Equal((Ben, 8d), (shift.EmployeeId, shift.Hours));
    }
}
