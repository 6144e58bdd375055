// Stands in for the company server's employee calendar: the items of a day for the home page.
using System.Globalization;
using TeamApp.Models.Helpers;
using TeamWork.Core;
using TeamWorkApi.Store;

namespace TeamWorkApi.Endpoints;

public class CalendarEndpoints : IEndpoints
{
    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        api.MapGet("/employee/calendar/GetArrays", (string selectedDate, bool showSchedule, HttpContext http, TeamStore store) =>
        {
            if (!DateTime.TryParse(selectedDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                return Results.Text("selectedDate is not a date.", statusCode: StatusCodes.Status400BadRequest);
            var home = new HomeArray();
            if (showSchedule)
                home.Schedule = store.ShiftsOn(http.Employee().Employee.Id, date).Select(s => TeamStore.Copy(s, new EmpShift())).ToList();
            return Results.Json(home);
        });
    }
}
