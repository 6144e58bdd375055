using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Helpers;
using TeamApp.Models.ViewModels;
using TeamApp.Services;
using TeamApp.Services.Services;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.Time.Card;
using TeamApp.State.User;
using TeamApp.State.View.MainLayout;

namespace TeamApp.Tests;

/// <summary>
/// The pages' tests: a fresh phone against the in-process stand-in server, with the services and
/// state the host registers. Each test class is in the "StandIn" collection.
/// </summary>
public abstract class StandInPageTests : BunitContext
{
    protected static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);
    protected readonly StandInServer _server;
    protected readonly UserState _state;
    protected readonly ITeamWorkApiWrapper _api;
    protected readonly MainLayoutViewState _layout = new();

    protected StandInPageTests(StandInServer server)
    {
        _server = server;
        (_state, _api) = server.NewDevice();
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddSingleton(_state);
        Services.AddSingleton(_api);
        Services.AddSingleton(_layout);
        Services.AddSingleton(new TimeCardState());
        Services.AddSingleton(new UserLoginViewModel());
        Services.AddSingleton(new SessionService());
        Services.AddSingleton(new NotificationService());
        Services.AddSingleton(new LocationService());
        Services.AddSingleton(new RefreshService());
    }

    /// <summary>
    /// The page in the layout, as the router shows it, with the given parameters.
    /// </summary>
    protected IRenderedComponent<MainLayout> Show<TPage>(params (string Name, object Value)[] parameters) where TPage : IComponent =>
        Render<MainLayout>(layout => layout.Add(l => l.Body, body =>
        {
            body.OpenComponent<TPage>(0);
            foreach (var (name, value) in parameters)
                body.AddComponentParameter(1, name, value);
            body.CloseComponent();
        }));

    /// <summary>
    /// Signs the phone's services in, as the login page does, and checks that they are.
    /// </summary>
    protected static async Task SignInAsync(ITeamWorkApiWrapper api, string user = "amy", string password = "amy-pass-1", string code = "HARBOR") =>
        Assert.True((await api.UserService.Login(new UserLoginViewModel { ServerKey = "TW", CompanyLocationCode = code, Username = user, Password = password })).Success);

    /// <summary>
    /// Signs this test's phone in.
    /// </summary>
    protected Task SignInAsync(string user = "amy", string password = "amy-pass-1", string code = "HARBOR") => SignInAsync(_api, user, password, code);
}
