/*
 * Drives the clock page inside MainLayout for employee 101 and checks both the page's On/Off
 * heading and the TimeEntry records in the server's store. The tests sign the device in through
 * the API wrapper and call ClockService directly to set up the On or Off state. Two tests then
 * click a button through Click and wait for the markup to change; the prompt test reads
 * ClockService alone without rendering. Every test ends with employee 101 clocked off, either
 * through ClockOff or the page's Clock Off button.
 */
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Pages.Time.Clock;
using TeamApp.Services;
using TeamApp.Services.Services;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.User;
using TeamApp.State.View.MainLayout;
using TeamWork.Core;
using TeamWorkApi.Store;

namespace TeamApp.Tests;

/// <summary>
/// Amy's clock through the real clock page in the real layout, against the stand-in server, with the
/// device position of the Geolocation stand-in (40.7580,-73.9855). Each test leaves Amy clocked off.
/// </summary>
[Collection("StandIn")]
public class ClockTests(StandInServer server) : StandInPageTests(server)
{
    /// <summary>
    /// Clicks the button once the page shows its status (the locations have come).
    /// </summary>
    static void Click(IRenderedComponent<MainLayout> cut, string button) =>
        cut.WaitForAssertion(() =>
        {
            // Both lines run inside WaitForAssertion, so a missing location name or a button label
            // matching no button (or several) is retried until Wait runs out instead of failing at
            // once.
            Assert.Contains("Downtown Terminal", cut.Markup);
            cut.FindAll("button").Single(b => b.TextContent == button).Click();
        }, Wait);

    /// <summary>
    /// Read anew on each use: the store's open entry for employee 101, or null once clocked off.
    /// </summary>
    TimeEntry Open => _server.Store.OpenTimeEntry(101);

    [Fact]
    public async Task Clocking_on_opens_an_entry_at_the_location_with_the_devices_position()
    {
        await SignInAsync(_api);
        // Clears any open entry so the page starts Off and offers Clock On.
        await _api.ClockService.ClockOff();
        var cut = Show<Clock>();

        Click(cut, "Clock On");

        cut.WaitForAssertion(() => Assert.Contains("<h2 class=\"text-success\">On</h2>", cut.Markup), Wait);
        // Taken while the entry is still open, since Open gives null after the ClockOff below.
        var entry = Open;
        await _api.ClockService.ClockOff();
        // GeoOn is the device pair as text, latitude first, with 40.7580 printed as 40.758.
        Assert.Equal((10, 40.758f, -73.9855f, "40.758, -73.9855"), (entry.LocationId, entry.Latitude, entry.Longitude, entry.GeoOn));
        // ClockOn is kept as New York local time, so it is converted to UTC before comparing with
        // now within a minute.
        Assert.Equal(DateTime.UtcNow, TimeZoneInfo.ConvertTimeToUtc(entry.ClockOn!.Value, TimeZoneInfo.FindSystemTimeZoneById("America/New_York")), TimeSpan.FromMinutes(1));
    }

    [Fact]
    public async Task Clocking_off_closes_the_open_entry_and_lists_it_for_today()
    {
        await SignInAsync(_api);
        // Clocks on at location 10 through the API, so the page opens already On and offers Clock
        // Off.
        Assert.True((await _api.ClockService.ClockOn(10, null)).Success);
        var entry = Open;
        var cut = Show<Clock>();

        Click(cut, "Clock Off");

        cut.WaitForAssertion(() => Assert.Contains("<h2 class=\"text-danger\">Off</h2>", cut.Markup), Wait);
        Assert.Null(Open);
        Assert.Equal(("40.758, -73.9855", entry.ClockOn), (entry.GeoOff, entry.ClockOn));
        Assert.NotNull(entry.ClockOff);
        // Today's list shows each entry as its two times on a 12-hour clock, for example 9:05 AM -
        // 9:07 AM.
        Assert.Contains(entry.ClockOn.Value.ToString("h:mm tt") + " - " + entry.ClockOff.Value.ToString("h:mm tt"), cut.Markup);
    }

    [Fact]
    public async Task The_prompt_tells_whether_the_employee_is_on_and_since_when()
    {
        await SignInAsync(_api);
        await _api.ClockService.ClockOff();
        Assert.False((await _api.ClockService.ClockPrompt(false)).Data.IsOn);

        await _api.ClockService.ClockOn(null, null);
        var prompt = (await _api.ClockService.ClockPrompt(true)).Data;
        await _api.ClockService.ClockOff();

        Assert.True(prompt.IsOn);
        // Unlike the entry's ClockOn, the prompt's ClockOn comes back as UTC and compares with
        // UtcNow unconverted.
        Assert.Equal(DateTimeKind.Utc, prompt.ClockOn!.Value.Kind);
        Assert.Equal(DateTime.UtcNow, prompt.ClockOn.Value, TimeSpan.FromMinutes(1));
        Assert.Equal(new[] { "Downtown Terminal" }, prompt.Locations.Select(l => l.Name));
    }
}
