// Stands in for the company's REST server: serves the mobile app settings document and the
// endpoints TeamApp.Services calls, from an in-memory store seeded from seed.json.
// Settings: --urls / ASPNETCORE_URLS (default http://127.0.0.1:5100), TEAMAPP_SEED (the seed file,
// default seed.json beside the program), TEAMAPP_APP_URL (where single sign-on sends the browser
// back, default http://127.0.0.1:5000).
using TeamWorkApi.Store;

namespace TeamWorkApi;

/// <summary>
/// The endpoints of one area (Auth, Employee, ...), each in a file of its own under Endpoints/.
/// Every class implementing this is mapped at start: open endpoints on app, the others on api,
/// where each request must carry a live session.
/// </summary>
public interface IEndpoints
{
    void Map(WebApplication app, RouteGroupBuilder api);
}

public class Program
{
    public static void Main(string[] args) => BuildApp(args).Run();

    public static WebApplication BuildApp(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            builder.WebHost.UseUrls("http://127.0.0.1:5100");

        var seed = builder.Configuration["TEAMAPP_SEED"] is { Length: > 0 } path ? path : Path.Combine(AppContext.BaseDirectory, "seed.json");
        builder.Services.AddSingleton(TeamStore.Load(seed));
        builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);

        var app = builder.Build();
        var api = app.MapGroup("").AddEndpointFilter(async (context, next) =>
        {
            var http = context.HttpContext;
            var session = http.RequestServices.GetRequiredService<TeamStore>()
                .FindSession(http.Request.Headers["x-session-id"], http.Request.Headers["x-api-token"]);
            if (session == null)
                return Results.Text("Session not found or expired.", statusCode: StatusCodes.Status401Unauthorized);
            http.Items[typeof(EmployeeSession)] = session;
            return await next(context);
        });

        foreach (var type in typeof(Program).Assembly.GetTypes().Where(t => typeof(IEndpoints).IsAssignableFrom(t) && t.IsClass))
            ((IEndpoints)Activator.CreateInstance(type)!).Map(app, api);

        return app;
    }
}

public static class HttpContextExtensions
{
    /// <summary>
    /// The signed-in employee's session of a request that passed the session check.
    /// </summary>
    public static EmployeeSession Employee(this HttpContext context) => (EmployeeSession)context.Items[typeof(EmployeeSession)]!;
}
