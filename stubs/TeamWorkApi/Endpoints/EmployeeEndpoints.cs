// Stands in for the company server's employee endpoints: the signed-in employee's configuration and
// preferences, their personal settings and password, their locations and their coworkers.
using TeamApp.Models.Helpers;
using TeamApp.Models.ViewModels;
using TeamWork.Core;
using TeamWorkApi.Store;

namespace TeamWorkApi.Endpoints;

public class EmployeeEndpoints : IEndpoints
{
    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        api.MapGet("/app/employee-config", (HttpContext http, TeamStore store) =>
            Results.Json(new EmployeeConfiguration(store.Data.Configuration, http.Employee())));

        api.MapGet("/employee/preferences", (HttpContext http) => Results.Json(http.Employee().Employee.Preferences));

        api.MapGet("/employee/settings", (HttpContext http, TeamStore store) => Results.Json(store.SettingsOf(http.Employee())));

        api.MapPut("/employee/settings", (EmpSettings settings, HttpContext http, TeamStore store) =>
            Answer(store.SaveSettings(http.Employee(), settings)));

        // The passwords come in the body, as the phone sends them.
        api.MapPut("/employee/password", (PasswordChange change, HttpContext http, TeamStore store) =>
            Answer(store.ChangePassword(http.Employee().Employee, change.CurrentPassword, change.NewPassword)));

        api.MapGet("/employee/alllistlocs", (HttpContext http, TeamStore store) =>
        {
            var me = http.Employee().Employee;
            return Results.Json(store.Data.Locations
                .Where(l => me.LocationIds.Contains(l.BusinessId ?? 0))
                .Select(l => new ValueItem { Id = l.BusinessId ?? 0, Value = l.Name }));
        });

        api.MapGet("/employee/all", (int locId, HttpContext http, TeamStore store) =>
        {
            var me = http.Employee().Employee;
            return Results.Json(store.Data.Employees
                .Where(e => e.Id != me.Id && e.LocationIds.Contains(locId))
                .Select(e => new Coworker { Name = e.FullName, Crew = e.Crew, Phone1 = e.Phone1, Phone2 = e.Phone2, Phone3 = e.Phone3, Email = e.Email }));
        });
    }

    /// <summary>
    /// OK, or the reason a change was refused as the text of a bad request.
    /// </summary>
    static IResult Answer(string refusal) =>
        refusal == null ? Results.Ok() : Results.Text(refusal, statusCode: StatusCodes.Status400BadRequest);
}

/// <summary>
/// A password change as the phone sends it.
/// </summary>
public record PasswordChange(string NewPassword, string CurrentPassword);
