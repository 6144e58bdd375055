using TeamApp.State.Models;
using TeamApp.State.Time.Card;
using TeamApp.State.User;
using TeamWork.Core;

namespace TeamApp.Tests;

public class StateTests
{
    private static TimeCard Week(DateTime day, string entryTitle)
    {
        // The same entry object goes into the day and into the REG totals row, which the first
        // test checks through HasMatchingEntry.
        var entry = new BaseValue { Id = 7, Date = day, Title = entryTitle, Value = 8 };
        var card = new TimeCard { PlanTotal = 40, ActualTotal = 38.5f };
        card.Days.Add(new TimeCardDay { CardDate = day, CanAdd = true, Entries = { entry }, PlanTotal = 8, ActualTotal = 7.5f });
        card.Entries.Add(new TimeCardTotal { Key = "REG", Entities = { new TimeCardDayEntity { Entity = new List<BaseValue> { entry } } } });
        return card;
    }

    [Fact]
    public void TimeCardState_maps_days_to_cards_with_total_keys_and_week_totals()
    {
        var state = new TimeCardState();
        state.AddTimeCards(Week(new DateTime(2026, 12, 14), "09:00-17:00*"));

        // The card Id is the day as yyyyMMdd, so 14 December 2026 gives 20261214; the week total
        // of 40 comes from the card, not the day's 8.
        var card = Assert.Single(state.Cards);
        Assert.Equal("20261214", card.Id);
        Assert.Equal(40, card.WeekPlanTotal);
        var entry = Assert.Single(card.Entries);
        Assert.Equal("REG", entry.Key);
        Assert.Equal("09:00 - 17:00", entry.DisplayTitle);
        Assert.True(entry.HasMatchingEntry);
    }

    [Fact]
    public void TimeCardState_puts_earlier_weeks_in_front_and_updates_only_days_with_entries()
    {
        var state = new TimeCardState();
        state.AddTimeCards(Week(new DateTime(2026, 12, 14), "a"));
        state.AddTopTimeCards(Week(new DateTime(2026, 12, 7), "b"));
        // The week of the 7th goes in front, so the week of the 14th moves to index 1, where the
        // updates below are checked.
        Assert.Equal(new DateTime(2026, 12, 7), state.Cards[0].CardDate);

        var update = Week(new DateTime(2026, 12, 14), "c");
        state.UpdateTimeCards(update);
        Assert.Equal("c", state.Cards[1].Entries[0].Title);

        // A day with no entries is skipped, so the 99 never reaches the card and its plan total
        // stays 8.
        update.Days[0].Entries.Clear();
        update.Days[0].PlanTotal = 99;
        state.UpdateTimeCards(update);
        Assert.Equal(8, state.Cards[1].PlanTotal);
    }

    [Fact]
    public void UserState_logout_clears_only_the_password()
    {
        var user = new UserState();
        user.AuthenticationInfo.User = "amy";
        user.AuthenticationInfo.Pswd = "secret";
        user.UserLoggedIn();
        Assert.True(user.IsUserLoggedIn());

        user.UserLoggedOut();
        Assert.False(user.IsUserLoggedIn());
        Assert.Equal("", user.AuthenticationInfo.Pswd);
        Assert.Equal("amy", user.AuthenticationInfo.User);
    }
}
