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
    IRenderedComponent<MainLayout> ShowClock() =>
        Render<MainLayout>(layout => layout.Add(l => l.Body, body =>
        {
            body.OpenComponent<Clock>(0);
            body.CloseComponent();
        }));

    /// <summary>
    /// Clicks the button once the page shows its status (the locations have come).
    /// </summary>
    static void Click(IRenderedComponent<MainLayout> cut, string button) =>
        cut.WaitForAssertion(() =>
        {
            Assert.Contains("Downtown Terminal", cut.Markup);
            cut.FindAll("button").Single(b => b.TextContent == button).Click();
        }, Wait);

    TimeEntry Open => _server.Store.OpenTimeEntry(101);

    [Fact]
    public async Task Clocking_on_opens_an_entry_at_the_location_with_the_devices_position()
    {
        await SignInAsync(_api);
        await _api.ClockService.ClockOff();
        var cut = ShowClock();

        Click(cut, "Clock On");

        cut.WaitForAssertion(() => Assert.Contains("<h2 class=\"text-success\">On</h2>", cut.Markup), Wait);
        var entry = Open;
        await _api.ClockService.ClockOff();
        Assert.Equal((10, 40.758f, -73.9855f, "40.758, -73.9855"), (entry.LocationId, entry.Latitude, entry.Longitude, entry.GeoOn));
        Assert.Equal(DateTime.UtcNow, TimeZoneInfo.ConvertTimeToUtc(entry.ClockOn!.Value, TimeZoneInfo.FindSystemTimeZoneById("America/New_York")), TimeSpan.FromMinutes(1));
    }

    [Fact]
    public async Task Clocking_off_closes_the_open_entry_and_lists_it_for_today()
    {
        await SignInAsync(_api);
        Assert.True((await _api.ClockService.ClockOn(10, null)).Success);
        var entry = Open;
        var cut = ShowClock();

        Click(cut, "Clock Off");

        cut.WaitForAssertion(() => Assert.Contains("<h2 class=\"text-danger\">Off</h2>", cut.Markup), Wait);
        Assert.Null(Open);
        Assert.Equal(("40.758, -73.9855", entry.ClockOn), (entry.GeoOff, entry.ClockOn));
        Assert.NotNull(entry.ClockOff);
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
        Assert.Equal(DateTimeKind.Utc, prompt.ClockOn!.Value.Kind);
        Assert.Equal(DateTime.UtcNow, prompt.ClockOn.Value, TimeSpan.FromMinutes(1));
        Assert.Equal(new[] { "Downtown Terminal" }, prompt.Locations.Select(l => l.Name));
    }

    [Fact]
    public async Task A_checked_photo_verifies_the_clock_until_the_next_clock()
    {
        await SignInAsync(_api);
        await _api.ClockService.ClockOff();

        Assert.True((await _api.ClockService.VerifyPhoto(new Photo { Base64Image = "AAAA" })).Success);
        Assert.True((await _api.ClockService.Clock()).Data.BioAuth.Verified);

        await _api.ClockService.ClockOn(10, null);
        await _api.ClockService.ClockOff();
        Assert.False((await _api.ClockService.Clock()).Data.BioAuth.Verified);
    }

    [Fact]
    public async Task Clocking_on_again_transfers_and_off_takes_a_known_reason()
    {
        await SignInAsync(_api);
        await _api.ClockService.ClockOff();
        await _api.ClockService.ClockOn(10, null);
        var first = Open;

        Assert.False((await _api.ClockService.ClockOn(20, null)).Success);
        Assert.Same(first, Open);
        Assert.True((await _api.ClockService.ClockOn(10, null, note: "moved")).Success);
        var second = Open;
        Assert.NotSame(first, second);
        Assert.NotNull(first.ClockOff);

        Assert.False((await _api.ClockService.ClockOff(clockReason: "99")).Success);
        Assert.True((await _api.ClockService.ClockOff(clockReason: "2")).Success);
        Assert.Equal(("Left early", "moved"), (second.ClockReason, second.EmployeeNotes));
        Assert.False((await _api.ClockService.ClockOff()).Success);
    }

    [Fact]
    public async Task An_employee_without_the_clock_cannot_clock_on()
    {
        var (_, ben) = _server.NewDevice();
        await SignInAsync(ben, "ben", "ben-pass-2");

        var answer = await ben.ClockService.ClockOn(10, null);

        Assert.False(answer.Success);
        Assert.Contains("not allowed", answer.Message);
        Assert.Null(_server.Store.OpenTimeEntry(102));
    }
}
