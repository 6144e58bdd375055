using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;

namespace TeamApp.Tests;

/// <summary>
/// The real stubs/TeamWorkApi app started in-process on a free loopback port, shared by the tests of
/// the "StandIn" collection (they run one after another, as the services share static HttpClients).
/// The client's settings document address points at it.
/// </summary>
public sealed class StandInServer : IAsyncLifetime
{
    readonly string _storage = Directory.CreateTempSubdirectory("teamapp-tests-").FullName;
    WebApplication _app;

    public string BaseAddress { get; private set; }

    /// <summary>
    /// The stand-in server's store, to check what a job left on the server.
    /// </summary>
    public TeamWorkApi.Store.TeamStore Store => _app.Services.GetRequiredService<TeamWorkApi.Store.TeamStore>();

    public async Task InitializeAsync()
    {
        _app = TeamWorkApi.Program.BuildApp(new[] { "--urls", "http://127.0.0.1:0" });
        await _app.StartAsync();
        BaseAddress = _app.Urls.First().TrimEnd('/') + "/";
        Environment.SetEnvironmentVariable("TEAMAPP_SETTINGS_URL", BaseAddress + "mobile/appsettings");
    }

    /// <summary>
    /// A fresh phone: empty state and services, and secure storage of its own.
    /// </summary>
    public (UserState State, ITeamWorkApiWrapper Api) NewDevice()
    {
        Environment.SetEnvironmentVariable("TEAMAPP_SECURE_STORAGE", Path.Combine(_storage, Guid.NewGuid().ToString("N") + ".json"));
        var state = new UserState();
        return (state, new TeamWorkApiWrapper(state));
    }

    public async Task DisposeAsync()
    {
        await _app.DisposeAsync();
        Directory.Delete(_storage, true);
    }
}

[CollectionDefinition("StandIn")]
public class StandInCollection : ICollectionFixture<StandInServer>
{
}
