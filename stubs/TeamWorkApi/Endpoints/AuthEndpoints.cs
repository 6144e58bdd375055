// Stands in for the company server's sign-in: the mobile app settings document, ops/auth, and the
// single sign-on page (a plain sign-in form that sends the browser back to the app with a session).
using System.Net;
using TeamApp.Data;
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamWork.Core;
using TeamWorkApi.Store;

namespace TeamWorkApi.Endpoints;

public class AuthEndpoints : IEndpoints
{
    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        app.MapGet("/mobile/appsettings", (HttpRequest request, TeamStore store) =>
        {
            var self = new Uri($"{request.Scheme}://{request.Host}/");
            return Results.Json(new AppSettings
            {
                Instances = store.Data.Instances.Select(i => new Instance
                {
                    Key = i.Key,
                    Endpoint = Absolute(self, i.Endpoint),
                    SingleSignOn = Absolute(self, i.SingleSignOn),
                    SingleSignOff = Absolute(self, i.SingleSignOff)
                }).ToList()
            });
        });

        app.MapPost("/ops/auth", (GenericAuth auth, TeamStore store) =>
        {
            var employee = store.CheckSignIn(auth.Request?.Code, auth.Request?.Username, auth.Request?.Password);
            if (employee == null)
                return Results.Json(new HttpFailureResponse
                {
                    Response = "Sign-in refused",
                    Messages = new List<string> { "The user name, password or company/location code is not right." }
                }, statusCode: StatusCodes.Status401Unauthorized);
            return Results.Json(new TeamLoginResponse { Success = true, Response = store.StartSession(employee) });
        });

        app.MapGet("/sso/{key}", (string key) => SignInPage(key, null));

        app.MapPost("/sso/{key}", async (string key, HttpRequest request, TeamStore store, IConfiguration config) =>
        {
            var form = await request.ReadFormAsync();
            var employee = store.CheckSignIn(form["code"], form["user"], form["password"]);
            if (employee == null)
                return SignInPage(key, "The user name, password or company/location code is not right.");
            var session = store.StartSession(employee);
            var appUrl = (config["TEAMAPP_APP_URL"] is { Length: > 0 } url ? url : "http://127.0.0.1:5000").TrimEnd('/');
            return Results.Redirect($"{appUrl}/user/login/{Uri.EscapeDataString(session.SessionId)}/{Uri.EscapeDataString(session.SessionKey)}/{Uri.EscapeDataString(key)}");
        });
    }

    static string Absolute(Uri self, string address) =>
        string.IsNullOrEmpty(address) ? address : new Uri(self, address).ToString();

    static IResult SignInPage(string key, string error) => Results.Content($"""
        <!DOCTYPE html>
        <html><head><meta charset="utf-8"><meta name="viewport" content="width=device-width"><title>Single sign-on</title></head>
        <body style="font-family:sans-serif;max-width:22rem;margin:2rem auto">
        <h1 style="font-size:1.25rem">Single sign-on ({WebUtility.HtmlEncode(key)})</h1>
        {(error == null ? "" : $"<p role=\"alert\" style=\"color:#b00\">{WebUtility.HtmlEncode(error)}</p>")}
        <form method="post">
        <p><label>Company/Location Code<br><input name="code" required></label></p>
        <p><label>Username<br><input name="user" required></label></p>
        <p><label>Password<br><input name="password" type="password" required></label></p>
        <p><button type="submit">Sign in</button></p>
        </form>
        </body></html>
        """, "text/html");
}
