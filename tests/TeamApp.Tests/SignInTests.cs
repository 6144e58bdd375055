using TeamApp.Models.Enums;
using TeamApp.Models.ViewModels;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;

namespace TeamApp.Tests;

[Collection("StandIn")]
public class SignInTests(StandInServer server)
{
    static UserLoginViewModel Amy(string password) =>
        new() { ServerKey = "tw", CompanyLocationCode = "HARBOR", Username = "amy", Password = password };

    [Fact]
    public async Task Login_signs_in_loads_the_configuration_and_the_saved_token_signs_in_again()
    {
        var (state, api) = server.NewDevice();

        var result = await api.UserService.Login(Amy("amy-pass-1"));

        Assert.True(result.Success, result.Message);
        Assert.True(state.IsUserLoggedIn());
        Assert.Equal(101, state.Configuration.Id);
        Assert.True(state.Configuration.Time.ShowClock);
        Assert.True(state.Configuration.Swap.Show);
        Assert.Equal(101, state.Preferences.Id);

        var restarted = new UserState();
        var restartedApi = new TeamWorkApiWrapper(restarted);
        Assert.True((await restartedApi.UserService.CheckForAccountToken()).Success);
        Assert.True(restarted.IsUserLoggedIn());
        api.UserService.Logout();
    }

    [Fact]
    public async Task Login_with_a_wrong_password_fails_and_stays_logged_out_with_no_saved_token()
    {
        var (state, api) = server.NewDevice();

        var result = await api.UserService.Login(Amy("wrong"));

        Assert.False(result.Success);
        Assert.Equal(FeedbackType.Error, result.Type);
        Assert.False(state.IsUserLoggedIn());
        Assert.Null(state.SessionInfo.SessionId);
        Assert.Equal(FeedbackType.Missing, (await api.UserService.CheckForAccountToken()).Type);
    }

    [Fact]
    public async Task Single_sign_on_returns_a_session_the_app_signs_in_with_and_refuses_an_unknown_one()
    {
        using var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        var sso = await browser.PostAsync(server.BaseAddress + "sso/SSO", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["code"] = "RSD", ["user"] = "cara", ["password"] = "cara-pass-3"
        }));
        var back = sso.Headers.Location!.AbsolutePath.Split('/');
        Assert.Equal(new[] { "user", "login" }, back[1..3]);

        var (state, api) = server.NewDevice();
        Assert.True((await api.UserService.LoginViaSSO(back[3], back[4], back[5])).Success);
        Assert.Equal(103, state.Configuration.Id);
        Assert.False(state.Configuration.Time.Show);
        api.UserService.Logout();

        var (other, otherApi) = server.NewDevice();
        var refused = await otherApi.UserService.LoginViaSSO("unknown", "unknown", "SSO");
        Assert.False(refused.Success);
        Assert.Equal("Session has expired.", refused.Message);
        Assert.False(other.IsUserLoggedIn());
    }
}
