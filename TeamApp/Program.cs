using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.FileProviders;
using Microsoft.Maui.ApplicationModel;
using TeamApp;
using TeamApp.Components;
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

// The start of the program: serves the pages of TeamApp.Pages to the browser, each browser tab a
// circuit.
var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
    builder.WebHost.UseUrls("http://127.0.0.1:5000");
// The framework's script and the libraries' files are served from where the build keeps them.
builder.WebHost.UseStaticWebAssets();

builder.Services.AddRazorComponents().AddInteractiveServerComponents();

// The device's user, services and state live as long as the app, as in the phone app, so a page that
// reloads the app (NavigateTo with forceLoad) keeps the signed-in user.
builder.Services.AddSingleton<UserState>();
builder.Services.AddSingleton<ITeamWorkApiWrapper, TeamWorkApiWrapper>();
builder.Services.AddSingleton<MainLayoutViewState>();
builder.Services.AddSingleton<TimeCardState>();
builder.Services.AddSingleton<UserLoginViewModel>();
// Pages subscribe to these, so each browser tab has its own.
builder.Services.AddScoped<SessionService>();
builder.Services.AddScoped<NotificationService>();
builder.Services.AddScoped<LocationService>();
builder.Services.AddScoped<RefreshService>();
CircuitServices.Add(builder.Services);

// There is no device browser: a page that opens an address (single sign-on) sends its own tab there.
Browser.Opener = (uri, mode) =>
{
    CircuitServices.Current.GetRequiredService<NavigationManager>().NavigateTo(uri.ToString(), forceLoad: true);
    return Task.FromResult(true);
};

var app = builder.Build();

app.MapStaticAssets();
foreach (var (path, folder) in new[] { ("/lib/bootstrap", "bootstrap/dist"), ("/lib/bootstrap-icons", "bootstrap-icons/font") })
    app.UseStaticFiles(new StaticFileOptions
    {
        RequestPath = path,
        FileProvider = new PhysicalFileProvider(Path.Combine(builder.Environment.ContentRootPath, "node_modules", folder))
    });
app.UseAntiforgery();

app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode()
    .AddAdditionalAssemblies(typeof(MainLayout).Assembly);

app.Run();
