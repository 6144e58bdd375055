/*
 * Drives the card page in bUnit against a shared in-process server, checking both the rendered
 * markup and what the store saved. Each test signs in, may seed entries through the API client or
 * the store, then renders the page inside the layout and acts through the editor popup. ShowCard
 * must run first, because Add and Edit click inside the day finder it returns. Each call to that
 * finder looks the day up again by its yyyyMMdd id, so a re-render that replaces the card does not
 * leave a stale element.
 */
using AngleSharp.Dom;
using Bunit;
using Microsoft.JSInterop;
using TeamApp.Pages.Components.Helpers;
using TeamApp.State.Models;
using Telerik.Blazor.Components;
using Microsoft.Extensions.DependencyInjection;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.ViewModels;
using TeamApp.Pages.Time.Card;
using TeamApp.Services.Services;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.Time.Card;
using TeamApp.State.User;
using TeamApp.State.View.MainLayout;
using TeamWorkApi.Store;

namespace TeamApp.Tests;

/// <summary>
/// Ben's time card through the real card page and its editor in the real layout, against the
/// stand-in server. The page tests work on last week (loaded with "Earlier"), each on a day of its
/// own; the rules on days a month or more back.
/// </summary>
[Collection("StandIn")]
public class CardTests(StandInServer server) : StandInPageTests(server)
{
    /// <summary>
    /// The day of last week (0 its first day, a Sunday).
    /// </summary>
    static DateTime LastWeek(int day) => DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek - 7 + day);

    /// <summary>
    /// Builds a form model for the hours from..to on the day at location 10; e.g. Entry(d, 4, 8)
    /// runs 04:00 to 08:00, four hours before any break.
    /// </summary>
    static TimeEntryFormModel Entry(DateTime day, int from, int to, float? breakHours = null) =>
        new() { On = day.AddHours(from), Off = day.AddHours(to), BreakHours = breakHours, LocationId = 10 };

    /// <summary>
    /// Reads employee 102's entries for that single day straight from the store, past the page, so
    /// assertions check what was really saved.
    /// </summary>
    List<TimeEntry> BensEntries(DateTime day) => _server.Store.TimeEntriesOf(102, day, day);

    /// <summary>
    /// The card page with last week loaded, and the card of the day.
    /// </summary>
    (IRenderedComponent<MainLayout> Cut, Func<IElement> Day) ShowCard(DateTime day)
    {
        var cut = Show<Card>();
        // Earlier is clicked only once the list holds its first cards.
        cut.WaitForElement(".weekly-agenda-container li[id]", Wait);
        cut.FindAll("button").Single(b => b.TextContent == "Earlier").Click();
        var selector = $".weekly-agenda-container li[id='{day:yyyyMMdd}']";
        cut.WaitForElement(selector, Wait);
        // Returns a finder, not the element, since a re-render can replace the card and an element
        // found earlier would be stale.
        return (cut, () => cut.Find(selector));
    }

    /// <summary>
    /// Adds an entry on the day through the editor, from..to as the time pickers take them.
    /// </summary>
    static void Add(IRenderedComponent<MainLayout> cut, Func<IElement> day, string from, string to)
    {
        // Single makes the test fail if the day's card has no Add button or more than one.
        day().QuerySelectorAll("button").Single(b => b.TextContent.Contains("Add")).Click();
        // The time pickers are found by id, and Change takes text in the HH:mm form of the native
        // time input.
        cut.WaitForElement("#startTimepicker", Wait).Change(from);
        cut.Find("#endTimepicker").Change(to);
        cut.Find(".k-animation-container form").Submit();
    }

    /// <summary>
    /// Opens the editor on the day's entry and waits for it.
    /// </summary>
    static void Edit(IRenderedComponent<MainLayout> cut, Func<IElement> day)
    {
        // Opens the first entry of the day, so the day must already hold one.
        day().QuerySelector(".template--card--entry")!.Click();
        cut.WaitForAssertion(() => Assert.Contains("Edit Entry", cut.Find(".k-animation-container").TextContent), Wait);
        cut.WaitForElement("#breakHours", Wait);
    }

    [Fact]
    public async Task The_week_title_follows_the_card_at_the_top_the_arrows_step_from_it_and_a_picked_day_shows_its_week()
    {
        await SignInAsync("ben", "ben-pass-2");
        // Registers the page's scroll module with bUnit's JS interop, so its calls are recorded
        // and can be checked.
        var scroll = JSInterop.SetupModule("./Pages/Time/Card/Card.razor.js");
        var cut = Show<Card>();
        cut.WaitForElement(".weekly-agenda-container li[id]", Wait);
        var title = () => cut.Find("span.mx-3").TextContent;

        // The page's scroll module tells the list, built again once the cards came, which card
        // scrolled to the top.
        cut.WaitForAssertion(() => scroll.VerifyInvoke("watchTopCard", 2), Wait);
        // The second argument of the latest watchTopCard call is the list's .NET reference;
        // calling TopCardChanged through it does what the script does when a card reaches the top.
        var list = (DotNetObjectReference<InfiniteScrolling<TimeCardViewModel>>)scroll.Invocations["watchTopCard"].Last().Arguments[1]!;
        await cut.InvokeAsync(() => list.Value.TopCardChanged(LastWeek(3).ToString("yyyyMMdd")));
        // With last Wednesday at the top, the title spans last week's Sunday to Saturday.
        Assert.Equal($"{LastWeek(0):MMM} {LastWeek(0).Day} - {LastWeek(6):MMM} {LastWeek(6).Day}", title());
        cut.Find("button .k-i-chevronleft").ParentElement!.Click();
        // The left chevron steps one week back from the top card, LastWeek(3), so the scroll
        // target is LastWeek(-4).
        Assert.Equal(LastWeek(-4).ToString("yyyyMMdd"), scroll.Invocations.Last().Arguments[0]);

        // Picking the Sunday of the week before last through the calendar's ValueChanged reloads
        // the list from that week.
        await cut.InvokeAsync(() => cut.FindComponent<TelerikCalendar>().Instance.ValueChanged.InvokeAsync(LastWeek(-7)));
        cut.WaitForAssertion(() => Assert.Equal(LastWeek(-7).ToString("yyyyMMdd"), cut.Find(".weekly-agenda-container li[id]").Id), Wait);
        Assert.Equal(7, cut.FindAll(".week-grid li").Count);
    }

    [Fact]
    public async Task An_added_entry_is_saved_with_its_hours_and_shows_on_its_day()
    {
        await SignInAsync("ben", "ben-pass-2");
        var date = LastWeek(1);
        var (cut, day) = ShowCard(date);

        Add(cut, day, "01:00", "03:30");

        // 01:00 to 03:30 with no break is 2.5 hours, shown as 2.50 and saved with status Ok.
        cut.WaitForAssertion(() => Assert.Contains("1:00 AM - 3:30 AM", day().TextContent), Wait);
        Assert.Contains("2.50", day().TextContent);
        var saved = BensEntries(date).Single(e => e.EmpOn == date.AddHours(1));
        Assert.Equal((date.AddHours(3.5), 2.5f, TimeEntry.Ok), (saved.EmpOff!.Value, saved.Hours!.Value, saved.Status!.Value));
    }

    [Fact]
    public async Task An_entry_the_server_refuses_shows_its_reason_and_saves_nothing()
    {
        await SignInAsync("ben", "ben-pass-2");
        var date = LastWeek(6);
        // The seeded 04:00 to 08:00 entry contains the 05:00 to 06:00 one added next, so the
        // server refuses it.
        Assert.True((await _api.CardService.CreateNewTimeEntry(Entry(date, 4, 8))).Success);
        var (cut, day) = ShowCard(date);

        Add(cut, day, "05:00", "06:00");

        cut.WaitForAssertion(() => Assert.Contains("Error: The times overlap another entry.", cut.Find(".k-notification").TextContent), Wait);
        // Only the seeded entry is left.
        Assert.Single(BensEntries(date));
    }

    [Fact]
    public async Task Adding_without_times_shows_the_forms_messages_and_saves_nothing()
    {
        await SignInAsync("ben", "ben-pass-2");
        var date = LastWeek(5);
        var (cut, day) = ShowCard(date);

        day().QuerySelectorAll("button").Single(b => b.TextContent.Contains("Add")).Click();
        cut.WaitForElement("#startTimepicker", Wait);
        // Submitting with both pickers empty stops at the form's required-field checks.
        cut.Find(".k-animation-container form").Submit();

        cut.WaitForAssertion(() => Assert.Contains("The Start Time field is required.", cut.Markup), Wait);
        Assert.Contains("The End Time field is required.", cut.Markup);
        Assert.Empty(BensEntries(date));
    }

    [Fact]
    public async Task An_edited_entry_keeps_the_change_and_shows_its_new_hours()
    {
        await SignInAsync("ben", "ben-pass-2");
        var date = LastWeek(2);
        Assert.True((await _api.CardService.CreateNewTimeEntry(Entry(date, 4, 8))).Success);
        var (cut, day) = ShowCard(date);
        Edit(cut, day);

        // A 0.5 hour break on the 04:00 to 08:00 entry leaves 3.5 hours, shown as 3.50.
        cut.Find("#breakHours").Change("0.5");
        cut.Find(".k-animation-container form").Submit();

        cut.WaitForAssertion(() => Assert.Contains("3.50", day().TextContent), Wait);
        var saved = BensEntries(date).Single(e => e.EmpOn == date.AddHours(4));
        Assert.Equal((0.5f, 3.5f), (saved.BreakHours!.Value, saved.Hours!.Value));
    }

    [Fact]
    public async Task A_flagged_entry_is_an_error_on_the_server_and_on_its_day()
    {
        await SignInAsync("ben", "ben-pass-2");
        var date = LastWeek(3);
        Assert.True((await _api.CardService.CreateNewTimeEntry(Entry(date, 9, 10))).Success);
        var (cut, day) = ShowCard(date);
        Edit(cut, day);

        // Flagging from the editor must show ERROR on the day and leave status TimeEntry.Error in
        // the store.
        cut.FindAll("button").Single(b => b.TextContent == "Flag As Error?").Click();

        cut.WaitForAssertion(() => Assert.Contains("ERROR", day().TextContent), Wait);
        Assert.Equal(TimeEntry.Error, BensEntries(date).Single(e => e.EmpOn == date.AddHours(9)).Status);
    }

    [Fact]
    public async Task The_weeks_card_totals_the_days_and_marks_shifts_worked_and_flagged_entries()
    {
        await SignInAsync("ben", "ben-pass-2");
        var date = LastWeek(4);
        var shift = new Shift { Id = 9801, EmployeeId = 102, LocId = 10, LocName = "Downtown Terminal", Start = date.AddHours(10), End = date.AddHours(14), Hours = 4 };
        // The shift goes into the store under its lock and is removed in finally, so other tests
        // sharing the server never see it.
        lock (_server.Store.Lock)
            _server.Store.Data.Shifts.Add(shift);
        TeamWork.Core.TimeCard card;
        try
        {
            // Seeds 11 to 12 with no break (1 hour) and 12 to 14 with a half-hour break (1.5
            // hours), then flags the first.
            await _api.CardService.CreateNewTimeEntry(Entry(date, 11, 12));
            await _api.CardService.CreateNewTimeEntry(Entry(date, 12, 14, 0.5f));
            var flagged = BensEntries(date).Single(e => e.EmpOn == date.AddHours(11));
            Assert.True((await _api.CardService.FlagTimeEntryAsError(flagged.Id!.Value)).Success);

            card = (await _api.CardService.GetTimeCards(date)).Data;
        }
        finally
        {
            lock (_server.Store.Lock)
                _server.Store.Data.Shifts.Remove(shift);
        }

        Assert.Equal(Enumerable.Range(0, 7).Select(LastWeek), card.Days.Select(d => d.CardDate));
        var cardDay = card.Days.Single(d => d.CardDate == date);
        // The flagged entry's title ends with an asterisk, as does the shift's title.
        Assert.Equal(new[] { ("11:00 AM-12:00 PM*", 1d), ("12:00 PM-2:00 PM", 1.5d) }, cardDay.Entries.Select(e => (e.Title, e.Value)));
        // ActualTotal counts both entries, 1 + 1.5 = 2.5, the flagged one included; PlanTotal is
        // the shift's 4 hours.
        Assert.Equal(("10:00 AM-2:00 PM*", 4d, 2.5f), (cardDay.Shifts.Single().Title, cardDay.PlanTotal, cardDay.ActualTotal));
        // The card's total equals the sum of its day totals, to three decimals.
        Assert.Equal(card.Days.Sum(d => d.ActualTotal), card.ActualTotal, 3);
        // Shifts are totaled per location name, here the one 4-hour shift.
        Assert.Equal(("Downtown Terminal", 4d), (card.Shifts.Single().Key, card.Shifts.Single().Total));
        Assert.True(cardDay.CanAdd);
    }
}
