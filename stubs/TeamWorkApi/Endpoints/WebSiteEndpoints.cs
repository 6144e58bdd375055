// Stands in for the company's web site at the instance's address: a plain page naming the company
// and the server keys the app signs in with.
using System.Net;
using TeamWorkApi.Store;

namespace TeamWorkApi.Endpoints;

public class WebSiteEndpoints : IEndpoints
{
    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        app.MapGet("/", (TeamStore store) => Results.Content($"""
            <!DOCTYPE html>
            <html><head><meta charset="utf-8"><meta name="viewport" content="width=device-width"><title>{WebUtility.HtmlEncode(store.Data.Enterprise.Name)}</title></head>
            <body style="font-family:sans-serif;max-width:22rem;margin:2rem auto">
            <h1 style="font-size:1.25rem">{WebUtility.HtmlEncode(store.Data.Enterprise.Name)}</h1>
            <p>Server keys for the app: {WebUtility.HtmlEncode(string.Join(", ", store.Data.Instances.Select(i => i.Key)))}</p>
            </body></html>
            """, "text/html"));
    }
}
