using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Storage;
using Plugin.Firebase.CloudMessaging;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.ViewModels;
using TeamApp.Pages.Coworkers;
using TeamApp.Pages.User;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.User;
using TeamApp.State.View.MainLayout;
using TeamWork.Core.Notification;

namespace TeamApp.Tests;

/// <summary>
/// The account pages (profile, password, push notifications, coworkers, website) in the real layout,
/// signed in on a fresh device, against the stand-in server.
/// </summary>
[Collection("StandIn")]
public class AccountTests(StandInServer server) : StandInPageTests(server)
{
    /// <summary>
    /// Resolved from the bUnit services, so Uri gives the page's current address after the page
    /// navigates.
    /// </summary>
    NavigationManager Nav => Services.GetRequiredService<NavigationManager>();

    /// <summary>
    /// Reads the server's own record rather than asking the app, so assertions see what was really
    /// stored. First throws when no employee has the id. The tests pair 101, 102 and 103 with amy,
    /// ben and cara.
    /// </summary>
    TeamWorkApi.Store.Employee Employee(int id) => _server.Store.Data.Employees.First(e => e.Id == id);

    /// <summary>
    /// Signs in before rendering, so the page starts with services that already hold the user's
    /// session.
    /// </summary>
    async Task<IRenderedComponent<MainLayout>> ShowSignedIn<TPage>(string user, string password) where TPage : IComponent
    {
        await SignInAsync(_api, user, password);
        return Show<TPage>();
    }

    /// <summary>
    /// Find throws while no notification is rendered. Inside WaitForAssertion that only means
    /// another try until Wait runs out.
    /// </summary>
    static string Toast(IRenderedComponent<MainLayout> cut) => cut.Find(".k-notification").TextContent;

    [Fact]
    public async Task Profile_shows_and_saves_the_settings_and_the_menu_icons_preference()
    {
        var cut = await ShowSignedIn<Profile>("amy", "amy-pass-1");
        // The last-name box showing the stored "Adams" is the sign that the profile settings have
        // loaded, so later inputs are not overwritten by the load.
        cut.WaitForElement("input[value='Adams']", Wait);
        Assert.Equal("Profile", cut.Find(".custom-toolbar b").TextContent);

        // Takes the ninth form-control input. The assertion below ties it to the stored Address.
        cut.FindAll("input.form-control")[8].Input("12 Pier Road");
        cut.Find("form").Submit();

        cut.WaitForAssertion(() => Assert.Contains("Saved", Toast(cut)), Wait);
        Assert.Equal("12 Pier Road", Employee(101).Address);

        // The button in the table's last row. The test expects it to switch the drawer to mini
        // mode, set the layout state's MenuIcons and store "Yes" under ShowMenuIcons.
        cut.Find("tr:last-child button").Click();
        cut.WaitForElement(".k-drawer-mini", Wait);
        Assert.True(_layout.MenuIcons);
        Assert.Equal("Yes", await SecureStorage.Default.GetAsync("ShowMenuIcons"));
    }

    [Fact]
    public async Task Change_password_changes_it_on_the_server_and_the_new_one_signs_in()
    {
        // The finally block puts ben's stored password back, so later tests in the shared
        // collection can still sign him in with ben-pass-2.
        try
        {
            var cut = await ShowSignedIn<ChangePassword>("ben", "ben-pass-2");
            cut.Find("#currentPassword").Change("ben-pass-2");
            cut.Find("#newPassword").Change("benNew22");
            cut.Find("#confirmPassword").Change("benNew22");
            cut.Find("form").Submit();

            cut.WaitForAssertion(() => Assert.Contains("Password reset successfully!", Toast(cut)), Wait);
            cut.WaitForAssertion(() => Assert.EndsWith("user/profile", Nav.Uri), Wait);
            // A new device with no session of its own signs in with the new password. SignInAsync
            // asserts Success, so this proves the server accepts it.
            await SignInAsync(_server.NewDevice().Api, "ben", "benNew22");
        }
        finally
        {
            Employee(102).Password = "ben-pass-2";
        }
    }

    [Fact]
    public async Task Push_lists_the_notifications_and_saves_the_devices_subscription()
    {
        // As the login page does: the Firebase stand-in's token registers the device.
        await SignInAsync(_api, "amy", "amy-pass-1");
        var token = await CrossFirebaseCloudMessaging.Current.GetTokenAsync();
        await SecureStorage.Default.SetAsync("PushToken", token);
        await _api.PushNotificationService.RegisterDevice(new SubscriptionRequest { Token = token });
        var cut = Show<TeamApp.Pages.Push.Push>();

        // Four toggles are expected, one per table row.
        cut.WaitForAssertion(() => Assert.Equal(4, cut.FindAll("tr button").Count), Wait);
        // The fourth toggle is expected to subscribe to notification 2 only. SubscriptionOf looks
        // up amy (101) with this token.
        cut.FindAll("tr button")[3].Click();

        cut.WaitForAssertion(() => Assert.Equal(new[] { 2 }, _server.Store.SubscriptionOf(101, token).NotificationIds), Wait);
        cut.FindAll("tr button")[0].Click();
        // The first row's toggle is expected to set the subscription's All flag. The page then
        // shows every toggle as On.
        cut.WaitForAssertion(() => Assert.True(_server.Store.SubscriptionOf(101, token).All), Wait);
        cut.WaitForAssertion(() => Assert.All(cut.FindAll("tr button strong"), b => Assert.Equal("On", b.TextContent)), Wait);
    }

    [Fact]
    public async Task Coworkers_lists_the_coworkers_at_the_location_picked()
    {
        // Gives amy a second location before the page loads, so it has more than one to offer. The
        // finally block removes it, because the store is shared.
        Employee(101).LocationIds.Add(20);
        try
        {
            var cut = await ShowSignedIn<Coworkers>("amy", "amy-pass-1");
            cut.WaitForAssertion(() => Assert.Equal("Ben Brooks", cut.Find(".card-title").TextContent), Wait);

            // Picks the option with value "1". The coworker shown is then expected to change from
            // Ben Brooks to Cara Cole.
            cut.Find("#locations").Change("1");

            cut.WaitForAssertion(() => Assert.Equal("Cara Cole", cut.Find(".card-title").TextContent), Wait);
            Assert.Equal("tel:9735550103", cut.Find("a.card-link").GetAttribute("href"));
        }
        finally
        {
            Employee(101).LocationIds.Remove(20);
        }
    }

    [Fact]
    public async Task Website_links_the_web_site_of_the_instance_signed_in_to()
    {
        var cut = await ShowSignedIn<WebLinks>("cara", "cara-pass-3");

        Assert.Equal("Website", cut.Find(".custom-toolbar b").TextContent);
        // BaseAddress is the server's first URL with one trailing slash, as StandInServer sets it.
        Assert.Equal(_server.BaseAddress, cut.Find("a.card-link").GetAttribute("href"));
    }

    [Fact]
    public async Task A_wrong_current_password_or_a_mismatch_shows_the_message_and_keeps_the_password()
    {
        var cut = await ShowSignedIn<ChangePassword>("cara", "cara-pass-3");
        cut.Find("#currentPassword").Change("cara-pass-3");
        cut.Find("#newPassword").Change("caraNew33");
        cut.Find("#confirmPassword").Change("caraNew34");
        // A confirmation that differs from the new password shows this message before any submit.
        cut.WaitForAssertion(() => Assert.Equal("New password and confirmation password do not match.", cut.Find(".text-danger").TextContent), Wait);

        cut.Find("#confirmPassword").Change("caraNew33");
        // Once the confirmation matches, the message is gone.
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".text-danger")), Wait);
        cut.Find("#currentPassword").Change("caraNew33");
        // A current password equal to the new one shows its own message.
        cut.WaitForAssertion(() => Assert.Equal("The new password cannot be the same as the current password.", cut.Find(".text-danger").TextContent), Wait);
        cut.Find("#currentPassword").Change("not-mine-3");
        // With a different current password every client check passes. The submit therefore
        // reaches the server, which refuses the wrong current password.
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".text-danger")), Wait);
        cut.Find("form").Submit();

        cut.WaitForAssertion(() => Assert.Contains("The current password is not right.", Toast(cut)), Wait);
        // The refused change leaves cara's stored password as it was.
        Assert.Equal("cara-pass-3", Employee(103).Password);
    }

    [Fact]
    public async Task Profile_requires_the_names_and_the_server_saves_only_for_the_right_to_edit()
    {
        var cut = await ShowSignedIn<Profile>("amy", "amy-pass-1");
        // Clears the loaded last name. The page's validation must stop the save, so the store
        // still reads Adams below.
        cut.WaitForElement("input[value='Adams']", Wait).Input("");
        cut.Find("form").Submit();
        cut.WaitForAssertion(() => Assert.Equal("The Last Name field is required.", cut.Find("span.text-danger").TextContent), Wait);
        Assert.Equal("Adams", Employee(101).LastName);

        // Ben has no right to edit his personal information: the page shows it read-only, the server refuses it.
        var (_, ben) = _server.NewDevice();
        await SignInAsync(ben, "ben", "ben-pass-2");
        // This part calls the service directly, not through the page. The settings report CanEdit
        // false, and the server refuses the edited copy.
        var settings = (await ben.UserService.GetEmployeeProfileSettingsAsync()).Data;
        Assert.False(settings.CanEdit);
        settings.LastName = "Changed";
        Assert.False((await ben.UserService.PutEmployeeProfileSettingsAsync(settings)).Success);
        Assert.Equal("Brooks", Employee(102).LastName);
    }
}
