// Stands in for the company server's clock endpoints: the signed-in employee's clock status (the
// prompt and the clock page), clocking on at a location, clocking off, and the photo check.
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TeamWork.Core;
using TeamWorkApi.Store;

namespace TeamWorkApi.Endpoints;

public class ClockEndpoints : IEndpoints
{
    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        // The app sends empty values for what it leaves out, and numbers in the device's culture;
        // they are read here as given.
        api.MapGet("/time/clockPrompt", (HttpContext http, TeamStore store) => Status(http.Employee(), store));

        api.MapGet("/time/clock", (HttpContext http, TeamStore store) => Status(http.Employee(), store));

        api.MapPut("/time/clockon", (HttpContext http, TeamStore store) =>
        {
            var me = http.Employee();
            var q = http.Request.Query;
            if (!me.HasFeature(Feature.TimeLocalClockIn))
                return NotAllowed();
            var error = store.ClockOn(me.Employee, Now(me), Int(q["locationId"]) ?? me.BusinessId, Int(q["projectTaskId"]), q["activity"],
                q["clockReason"], q["note"], Float(q["latitude"]), Float(q["longitude"]));
            return error == null ? Results.Ok() : Results.Text(error, statusCode: StatusCodes.Status400BadRequest);
        });

        api.MapPut("/time/clockoff", (HttpContext http, TeamStore store) =>
        {
            var me = http.Employee();
            var q = http.Request.Query;
            if (!me.HasFeature(Feature.TimeLocalClockIn))
                return NotAllowed();
            var error = store.ClockOff(me.Employee, Now(me), q["clockReason"], q["note"], Float(q["latitude"]), Float(q["longitude"]));
            return error == null ? Results.Ok() : Results.Text(error, statusCode: StatusCodes.Status400BadRequest);
        });

        api.MapPut("/time/verifyphoto", (HttpContext http, TeamStore store) =>
        {
            if (string.IsNullOrWhiteSpace(http.Request.Query["photo"]))
                return Results.Text("No photo to verify.", statusCode: StatusCodes.Status400BadRequest);
            store.VerifyPhoto(http.Employee().Employee.Id);
            return Results.Ok();
        });
    }

    static int? Int(string value) => int.TryParse(value, out var number) ? number : null;

    static float Float(string value) =>
        float.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out var number)
        || float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : 0;

    static IResult NotAllowed() => Results.Text("Clocking is not allowed for this employee.", statusCode: StatusCodes.Status403Forbidden);

    /// <summary>
    /// The employee's local time to the second.
    /// </summary>
    static DateTime Now(EmployeeSession me) => me.NowLocal.AddTicks(-(me.NowLocal.Ticks % TimeSpan.TicksPerSecond));

    /// <summary>
    /// Whether the employee is on (and since when, in UTC), the locations and reasons to clock with,
    /// and today's shifts and entries. Written with Newtonsoft, as the shifts are JSON objects.
    /// </summary>
    static IResult Status(EmployeeSession me, TeamStore store)
    {
        var id = me.Employee.Id;
        var today = me.NowLocal.Date;
        var open = store.OpenTimeEntry(id);
        var clock = new TimeClock(new TimeDependencies
        {
            CanEdit = me.HasFeature(Feature.TimeLocalClockIn),
            ShowLocations = true,
            Locations = store.Data.Locations.Where(l => me.Employee.LocationIds.Contains(l.BusinessId ?? 0))
                .Select(l => new Choice { Value = l.BusinessId ?? 0, Name = l.Name }).ToList(),
            LocationId = open?.LocationId ?? me.BusinessId,
            ProjectTaskId = open?.ProjectTaskId,
            Activity = open?.Activity,
            Shifts = store.ShiftsOn(id, today).Select(s => JObject.FromObject(new { s.Id, s.Start, s.End, s.Hours, s.LocName, s.StnName })).ToList()
        })
        {
            IsOn = open != null,
            ClockOn = open == null ? null : TimeZoneInfo.ConvertTimeToUtc(open.ClockOn!.Value, me.TimeZoneLocal),
            Reasons = store.Data.ClockReasons,
            BioAuth = new BioAuth { Verified = store.PhotoVerified(id) }
        };
        clock.Entries = store.TimeEntriesOf(id, today, today).Select(store.ToTimesheetEntry).ToList();
        return Results.Content(JsonConvert.SerializeObject(clock), "application/json");
    }
}
