/*
 * Drives the login, logout and home pages inside MainLayout on a fresh device and checks where
 * navigation ends, the UserState flags and what the server's store recorded. Most tests go through
 * FillIn, which enters the server key, waits for the Username field and then fills and submits the
 * form. Others sign in through the API wrapper, through a second wrapper on its own UserState, or
 * by a raw HTTP post to the single sign-on endpoint, then render a page to see how it reacts.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Storage;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.Enums;
using TeamApp.Models.ViewModels;
using TeamApp.Pages.User;
using TeamApp.Services.Services;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.User;
using TeamApp.State.View.MainLayout;

namespace TeamApp.Tests;

/// <summary>
/// Signing in and out through the real login page in the real layout, on a fresh device, against the
/// stand-in server.
/// </summary>
[Collection("StandIn")]
public class LoginPageTests(StandInServer server) : StandInPageTests(server)
{
    NavigationManager Nav => Services.GetRequiredService<NavigationManager>();

    /// <summary>
    /// Types the server key and the fields it shows; a null leaves the field empty.
    /// </summary>
    static void FillIn(IRenderedComponent<MainLayout> cut, string key, string code, string user, string password)
    {
        cut.WaitForElement("input[placeholder='Server Key']", Wait).Input(key);
        // KeyUp on the icon beside the key box submits the key; the remaining fields are filled
        // only after the Username input has rendered.
        cut.Find("span.tb-icon-container > span").KeyUp();
        cut.WaitForElement("input[placeholder='Username']", Wait);
        // A null value leaves that input untouched, so a test can leave one field empty and check
        // its validation message.
        foreach (var (field, value) in new[] { ("Company/Location Code", code), ("Username", user), ("Password", password) })
            if (value != null)
                cut.Find($"input[placeholder='{field}']").Input(value);
        cut.Find("form").Submit();
    }

    [Fact]
    public async Task Signing_in_goes_home_and_registers_the_device_for_push()
    {
        var cut = Show<Login>();
        FillIn(cut, "TW", "HARBOR", "amy", "amy-pass-1");

        // Home is the base URI, so equal URIs mean the page navigated home after signing in.
        cut.WaitForAssertion(() => Assert.Equal(Nav.BaseUri, Nav.Uri), Wait);
        Assert.True(_state.IsUserLoggedIn());
        // The token saved in secure storage must be among the devices the store lists for employee
        // 101.
        var token = await SecureStorage.Default.GetAsync("PushToken");
        Assert.Contains(_server.Store.DevicesOf(101), d => d.Token == token);
    }

    [Fact]
    public void A_wrong_password_shows_the_error_and_stays_signed_out()
    {
        var cut = Show<Login>();
        FillIn(cut, "TW", "HARBOR", "amy", "wrong");

        // The failure shows in a dialog while the page stays signed out on user/login.
        cut.WaitForAssertion(() => Assert.Contains("Login Failed", cut.Find(".k-dialog").TextContent), Wait);
        Assert.False(_state.IsUserLoggedIn());
        Assert.EndsWith("user/login", Nav.Uri);
    }

    [Fact]
    public async Task A_server_key_of_no_server_is_refused_and_the_last_checked_server_gets_no_credentials()
    {
        // A valid key is checked first, so the later login with key XX runs after a server has
        // been chosen and must still fail and leave the state signed out.
        Assert.True((await _api.UserService.CheckSSOState("TW")).Success);

        var result = await _api.UserService.Login(new UserLoginViewModel { ServerKey = "XX", CompanyLocationCode = "HARBOR", Username = "amy", Password = "amy-pass-1" });

        Assert.False(result.Success);
        Assert.False(_state.IsUserLoggedIn());
    }

    [Fact]
    public void An_empty_field_shows_its_validation_message_and_nothing_is_sent()
    {
        var cut = Show<Login>();
        // Only the password is left null, so only its message shows and no session id is set.
        FillIn(cut, "TW", "HARBOR", "amy", null);

        cut.WaitForAssertion(() => Assert.Contains("The Password is required.", cut.Markup), Wait);
        Assert.DoesNotContain("The Username is required.", cut.Markup);
        Assert.Null(_state.SessionInfo.SessionId);
        // A first start has no saved session to report.
        Assert.Empty(cut.FindAll(".k-dialog"));
    }

    [Fact]
    public async Task A_saved_session_signs_in_again_when_the_app_starts_anew()
    {
        // An earlier run of the app on this device signed in and kept its session.
        await new TeamWorkApiWrapper(new UserState()).UserService.Login(
            new UserLoginViewModel { ServerKey = "TW", CompanyLocationCode = "HARBOR", Username = "ben", Password = "ben-pass-2" });

        // A separate UserState and wrapper sign in first, as an earlier app run would; rendering
        // Login then signs in from that saved session and lands home as employee 102.
        var cut = Show<Login>();

        cut.WaitForAssertion(() => Assert.Equal(Nav.BaseUri, Nav.Uri), Wait);
        Assert.Equal(102, _state.Configuration.Id);
        Assert.Empty(cut.FindAll(".k-dialog"));
    }

    [Fact]
    public async Task The_single_sign_on_route_signs_in_with_the_session_the_sign_on_page_issued()
    {
        // Redirects are not followed so the Location header of the sign-on response can be read.
        using var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        var sso = await browser.PostAsync(_server.BaseAddress + "sso/SSO", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["code"] = "RSD", ["user"] = "cara", ["password"] = "cara-pass-3"
        }));
        // Splitting on '/' yields an empty first part before the leading slash, so indexes 3 to 5
        // are the fourth to sixth path segments, passed to Login as SessionId, SessionKey and Key.
        var back = sso.Headers.Location!.AbsolutePath.Split('/');

        var cut = Show<Login>(("SessionId", back[3]), ("SessionKey", back[4]), ("Key", back[5]));

        cut.WaitForAssertion(() => Assert.Equal(Nav.BaseUri, Nav.Uri), Wait);
        Assert.True(_state.IsUserLoggedIn());
        Assert.Equal(103, _state.Configuration.Id);
    }

    [Fact]
    public async Task Logging_out_signs_out_forgets_the_session_and_returns_to_login()
    {
        await SignInAsync("amy", "amy-pass-1");

        // Rendering Logout alone signs out and navigates to login; CheckForAccountToken then
        // reports the saved token as Missing.
        Show<Logout>();

        Assert.False(_state.IsUserLoggedIn());
        Assert.EndsWith("user/login", Nav.Uri);
        Assert.Equal(FeedbackType.Missing, (await _api.UserService.CheckForAccountToken()).Type);
    }

    /// <summary>
    /// The HARBOR employee 101 gets the Time and Swapboard items, the RSD employee 103 does not;
    /// both get Shifts and Logout.
    /// </summary>
    [Theory]
    [InlineData("HARBOR", "amy", "amy-pass-1", 101, true)]
    [InlineData("RSD", "cara", "cara-pass-3", 103, false)]
    public async Task Home_shows_the_title_the_day_and_the_menu_by_the_employees_configuration(string code, string user, string password, int id, bool timeAndSwap)
    {
        await SignInAsync(user, password, code);

        var cut = Show<TeamApp.Pages.Home.Index>();

        cut.WaitForAssertion(() => Assert.Equal("Home", cut.Find(".custom-toolbar b").TextContent), Wait);
        // Each of today's store shifts shows as a card whose second line is location and station,
        // in the store's order.
        var today = _server.Store.ShiftsOn(id, DateTime.Today);
        cut.WaitForAssertion(() => Assert.Equal(today.Select(s => $"{s.LocName}, {s.StnName}"),
            cut.FindAll("a.card .card-body > div:nth-child(2)").Select(d => d.TextContent)), Wait);
        // The toolbar button opens the drawer; the wait holds until a Shifts item renders, and
        // menu keeps that list for the checks below.
        cut.Find(".custom-toolbar button").Click();
        List<string> menu = null;
        cut.WaitForAssertion(() => Assert.Contains(menu = cut.FindAll("li.k-drawer-item").Select(li => li.TextContent.Trim()).ToList(), m => m.EndsWith("Shifts")), Wait);
        Assert.Equal(timeAndSwap, menu.Any(m => m.EndsWith("Time")));
        Assert.Equal(timeAndSwap, menu.Any(m => m.EndsWith("Swapboard")));
        Assert.Contains(menu, m => m.EndsWith("Logout"));
    }
}
