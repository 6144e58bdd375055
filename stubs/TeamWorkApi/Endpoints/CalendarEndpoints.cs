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
                return Results.BadRequest("selectedDate is not a date.");
            var home = new HomeArray();
            if (showSchedule)
                home.Schedule = store.ShiftsOn(http.Employee().Employee.Id, date).Select(s => new EmpShift
                {
                    Id = s.Id, SchId = s.SchId, LocId = s.LocId, LocName = s.LocName, StnName = s.StnName, EmpName = s.EmpName,
                    Title = s.Title, Notes = s.Notes, Start = s.Start, End = s.End, BreakStart = s.BreakStart, BreakEnd = s.BreakEnd,
                    Hours = s.Hours, IsEnabled = true
                }).ToList();
            return Results.Json(home);
        });
    }
}
