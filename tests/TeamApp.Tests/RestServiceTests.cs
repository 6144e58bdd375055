/*
 * Calls the API wrapper's services directly, each test on a new device, to check how the REST
 * layer reports a refused call, an empty result and concurrent calls from two signed-in devices.
 */
using TeamApp.Models.Enums;
using TeamApp.Models.ViewModels;

namespace TeamApp.Tests;

[Collection("StandIn")]
public class RestServiceTests(StandInServer server)
{
    [Fact]
    public async Task A_request_without_a_session_is_refused_and_reported_as_a_warning_with_the_servers_text()
    {
        // Checking the key chooses the server but creates no session, so the server refuses the
        // call and its text is passed on as a Warning.
        var (state, api) = server.NewDevice();
        Assert.True((await api.UserService.CheckSSOState("TW")).Success);

        var result = await api.UserService.GetEmployeeLocListAsync();

        Assert.False(result.Success);
        Assert.Equal(FeedbackType.Warning, result.Type);
        Assert.Contains("Session not found or expired.", result.Message);
    }

    [Fact]
    public async Task An_empty_list_is_reported_as_info_no_data_found()
    {
        var (state, api) = server.NewDevice();
        Assert.True((await api.UserService.Login(new UserLoginViewModel
        {
            ServerKey = "TW", CompanyLocationCode = "RSD", Username = "cara", Password = "cara-pass-3"
        })).Success);

        // Location 20 yields an empty list, which is reported as Info with the fixed message
        // rather than as success.
        var result = await api.EmployeeService.GetCoworkersByLocationId(20);

        Assert.False(result.Success);
        Assert.Equal(FeedbackType.Info, result.Type);
        Assert.Equal("No data found!", result.Message);
        api.UserService.Logout();
    }

    [Fact]
    public async Task Two_signed_in_phones_calling_at_once_each_get_their_own_employee()
    {
        var (_, amy) = server.NewDevice();
        var (_, ben) = server.NewDevice();
        Assert.True((await amy.UserService.Login(new UserLoginViewModel { ServerKey = "TW", CompanyLocationCode = "HARBOR", Username = "amy", Password = "amy-pass-1" })).Success);
        Assert.True((await ben.UserService.Login(new UserLoginViewModel { ServerKey = "TW", CompanyLocationCode = "HARBOR", Username = "ben", Password = "ben-pass-2" })).Success);

        // Forty calls alternate between the two wrappers on thread-pool tasks; each returns the
        // caller's login name with the first name the server answered.
        var calls = Enumerable.Range(0, 40).Select(i => i % 2 == 0
            ? Task.Run(async () => ("amy", (await amy.UserService.GetEmployeeProfileSettingsAsync()).Data?.FirstName))
            : Task.Run(async () => ("ben", (await ben.UserService.GetEmployeeProfileSettingsAsync()).Data?.FirstName)));
        var names = await Task.WhenAll(calls);

        // Lower-casing the first name matches it to the login name, so any call answered with the
        // other employee's profile fails.
        Assert.All(names, n => Assert.Equal(n.Item1, n.Item2?.ToLowerInvariant()));
    }
}
