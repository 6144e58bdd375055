// Stands in for the company server's totals endpoint: the signed-in employee's weekly shifts and
// hours in a year.
using System.Globalization;
using TeamWorkApi.Store;

namespace TeamWorkApi.Endpoints;

public class TotalsEndpoints : IEndpoints
{
    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        api.MapGet("/shift/totals", (string date, HttpContext http, TeamStore store) =>
        {
            if (!DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out var day))
                return Results.Text("date is not a date.", statusCode: StatusCodes.Status400BadRequest);
            var me = http.Employee();
            return Results.Json(store.WeekTotals(me.Employee.Id, day, me.FirstDayOfWeek, me.NowLocal));
        });
    }
}
