// Stands in for the company server's attendance endpoints: the signed-in employee's attendance over a
// date filter, in totals per kind and in detail.
using System.Text.Json;
using TeamWorkApi.Store;

namespace TeamWorkApi.Endpoints;

public class AttendanceEndpoints : IEndpoints
{
    /// <summary>
    /// The app's date filter: from Start, to End (Range) or for a number of Units of the Range.
    /// </summary>
    record DateFilter(DateTime Start, DateTime? End, int Units, string Range);

    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        api.MapGet("/time/attendance/emp", (HttpContext http, TeamStore store) =>
            Span(http) is { } span ? Results.Json(store.AttendanceTotals(http.Employee().Employee.Id, span.First, span.Last, http.Employee().NowLocal)) : NotAFilter());

        api.MapGet("/time/attendance/empdetails", (HttpContext http, TeamStore store) =>
            Span(http) is { } span ? Results.Json(store.AttendanceRecords(http.Employee().Employee.Id, span.First, span.Last, http.Employee().NowLocal)) : NotAFilter());
    }

    /// <summary>
    /// The first and last date of the request's DateFilter (JSON the app sends unencoded, so a '+'
    /// in it stays a '+'); null when it is none.
    /// </summary>
    static (DateTime First, DateTime Last)? Span(HttpContext http)
    {
        var raw = http.Request.QueryString.Value?.TrimStart('?').Split('&').FirstOrDefault(p => p.StartsWith("DateFilter=", StringComparison.OrdinalIgnoreCase));
        DateFilter filter;
        try
        {
            filter = JsonSerializer.Deserialize<DateFilter>(Uri.UnescapeDataString(raw?[11..] ?? ""));
        }
        catch (JsonException)
        {
            return null;
        }
        var start = filter.Start.Date;
        var units = Math.Max(1, filter.Units);
        return filter.Range switch
        {
            "Day" => (start, start),
            "Range" => (start, (filter.End ?? start).Date),
            "Days" => (start, start.AddDays(units - 1)),
            "Weeks" => (start, start.AddDays(7 * units - 1)),
            "Months" => (start, start.AddMonths(units).AddDays(-1)),
            "Quarters" => (start, start.AddMonths(3 * units).AddDays(-1)),
            "Years" => (start, start.AddYears(units).AddDays(-1)),
            "YearsPrior" => (start.AddYears(-units).AddDays(1), start),
            _ => null
        };
    }

    static IResult NotAFilter() => Results.Text("DateFilter is not a date filter.", statusCode: StatusCodes.Status400BadRequest);
}
