using TeamApp.Models.Enums;
using TeamApp.Models.ViewModels;

namespace TeamApp.Tests;

[Collection("StandIn")]
public class RestServiceTests(StandInServer server)
{
    [Fact]
    public async Task A_request_without_a_session_is_refused_and_reported_as_a_warning_with_the_servers_text()
    {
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

        var result = await api.EmployeeService.GetCoworkersByLocationId(20);

        Assert.False(result.Success);
        Assert.Equal(FeedbackType.Info, result.Type);
        Assert.Equal("No data found!", result.Message);
        api.UserService.Logout();
    }
}
