// Stands in for the company server's shift endpoints: the signed-in employee's shifts by period,
// everyone's shifts at a location, a shift's detail and split times, and splitting, merging,
// approving, unassigning and cancelling a shift.
using System.Globalization;
using TeamWork.Core;
using TeamWorkApi.Store;

namespace TeamWorkApi.Endpoints;

public class ShiftEndpoints : IEndpoints
{
    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        // date2, when given, is the last day; else the range ("m", "w" or "d") from date1. So too
        // in the list of all shifts.
        api.MapGet("/shift/emplist", (string date1, string range, string date2, HttpContext http, TeamStore store) =>
        {
            if (!TryDate(date1, out var from))
                return Results.Text("date1 is not a date.", statusCode: StatusCodes.Status400BadRequest);
            var to = TryDate(date2, out var last) ? last : TeamStore.PeriodEnd(from, range).AddDays(-1);
            var me = http.Employee();
            return Results.Json(store.ShiftsBetween(from, to, me.Employee.Id).Select(s => store.ViewOf(me, s)));
        });

        api.MapGet("/shift/alllist", (string date1, string range, int locId, string date2, HttpContext http, TeamStore store) =>
        {
            var me = http.Employee();
            if (!me.HasFeature(Feature.ScheduleELocalView) || !me.Employee.LocationIds.Contains(locId))
                return Results.Text("Not allowed to see this location's schedule.", statusCode: StatusCodes.Status403Forbidden);
            if (!TryDate(date1, out var from))
                return Results.Text("date1 is not a date.", statusCode: StatusCodes.Status400BadRequest);
            var to = TryDate(date2, out var last) ? last : TeamStore.PeriodEnd(from, range).AddDays(-1);
            return Results.Json(store.ShiftsBetween(from, to, null, locId).Select(s => TeamStore.Copy(s, new EmpShiftAll { IsMe = s.EmployeeId == me.Employee.Id })));
        });

        api.MapGet("/shift/{id:int}", (int id, HttpContext http, TeamStore store) =>
        {
            var me = http.Employee();
            var shift = store.FindShift(me, id);
            return shift == null ? NoShift() : Results.Json(store.ViewOf(me, shift));
        });

        api.MapGet("/shift/split/{id:int}", (int id, HttpContext http, TeamStore store) =>
        {
            var me = http.Employee();
            var shift = store.FindShift(me, id);
            return shift == null || shift.EmployeeId != me.Employee.Id ? NoShift() : Results.Json(store.SplitViewOf(me, shift));
        });

        // startDate is the split time as the phone writes a date and time.
        api.MapPut("/shift/split", (int id, string startDate, HttpContext http, TeamStore store) =>
            TryDate(startDate, out var at)
                ? Answer(store.SplitShift(http.Employee(), id, at), "Shift split.")
                : Results.Text("startDate is not a date and time.", statusCode: StatusCodes.Status400BadRequest));

        api.MapPut("/shift/merge/{id:int}", (int id, HttpContext http, TeamStore store) =>
            Answer(store.MergeShift(http.Employee(), id), "Shift merged."));

        api.MapPut("/shift/approve/{id:int}", (int id, HttpContext http, TeamStore store) =>
            Answer(store.ApproveShift(http.Employee(), id), "Shift approved."));

        api.MapPut("/shift/{id:int}/cancel/{reasonId:int}/{notify:bool}", (int id, int reasonId, bool notify, HttpContext http, TeamStore store) =>
            Answer(store.DropShift(http.Employee(), id, cancel: true), "Shift cancelled."));

        api.MapPut("/shift/{id:int}/unassign", (int id, HttpContext http, TeamStore store) =>
            Answer(store.DropShift(http.Employee(), id, cancel: false), "You are off this shift."));
    }

    static bool TryDate(string text, out DateTime date) =>
        DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
        || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);

    static IResult NoShift() => Results.Text("No such shift.", statusCode: StatusCodes.Status404NotFound);

    /// <summary>
    /// The done text, or the reason an action was refused as the text of a bad request.
    /// </summary>
    static IResult Answer(string refusal, string done) =>
        refusal == null ? Results.Text(done) : Results.Text(refusal, statusCode: StatusCodes.Status400BadRequest);
}
