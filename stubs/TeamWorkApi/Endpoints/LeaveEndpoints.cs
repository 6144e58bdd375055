// Stands in for the company server's leave endpoints: the signed-in employee's leave requests, a new
// request's form, its daily hours, submitting and cancelling.
using System.Globalization;
using System.Text.Json;
using TeamWork.Core;
using TeamWorkApi.Store;

namespace TeamWorkApi.Endpoints;

public class LeaveEndpoints : IEndpoints
{
    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        api.MapGet("/leave/empleave/{empId:int}", (int empId, string date, HttpContext http, TeamStore store) =>
        {
            if (empId != http.Employee().Employee.Id)
                return NotYours();
            if (!DateTime.TryParseExact(date, "MM-dd-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var day))
                return Results.Text("date is not a MM-dd-yyyy date.", statusCode: StatusCodes.Status400BadRequest);
            return Results.Json(store.LeaveOf(empId, day.Year));
        });

        // Ids 0/0 answer a new request's form: from today, for one day.
        api.MapGet("/leave/view/{empId:int}/{leaveId:int}", (int empId, int leaveId, HttpContext http, TeamStore store) =>
        {
            var me = http.Employee();
            if (leaveId == 0)
            {
                var today = me.NowLocal.Date;
                var blank = new LeaveRequest { EmpId = me.Employee.Id, EmpName = me.Name, Start = today, End = today, Days = 1, CanEdit = true };
                blank.DayHours = store.DailyLeaveHours(me.Employee.Id, blank).Select(d => d.ToBaseValueNull()).ToList();
                blank.Hours = blank.DayHours.Sum(d => d.Value ?? 0);
                return Results.Json(ForForm(blank, store, today));
            }
            if (empId != me.Employee.Id)
                return NotYours();
            var leave = store.FindLeave(empId, leaveId);
            return leave == null ? Results.Text("No such leave request.", statusCode: StatusCodes.Status404NotFound) : Results.Json(ForForm(leave, store, me.NowLocal.Date));
        });

        api.MapPut("/leave/calcdailyhours", (LeaveRequest request, HttpContext http, TeamStore store) =>
            Results.Json(store.DailyLeaveHours(http.Employee().Employee.Id, request)));

        // Id 0 in the path; the request's own Id tells a new request (0) from a change.
        api.MapPut("/leave/post/{id:int}", (int id, int empId, LeaveRequest request, HttpContext http, TeamStore store) =>
        {
            var me = http.Employee();
            if (empId != me.Employee.Id || !me.HasFeature(Feature.EmployeesLocalEditDaysOff))
                return NotYours();
            var error = store.SaveLeave(me.Employee, request);
            return error == null ? Results.Ok() : Results.Text(error, statusCode: StatusCodes.Status400BadRequest);
        });

        api.MapPut("/leave/delete/{id:int}", (int id, HttpContext http, TeamStore store) =>
            store.CancelLeave(http.Employee().Employee.Id, id) ? Results.Ok() : Results.Text("No such leave request to cancel.", statusCode: StatusCodes.Status404NotFound));
    }

    static IResult NotYours() => Results.Text("Not allowed for this employee.", statusCode: StatusCodes.Status403Forbidden);

    /// <summary>
    /// A copy of the request with what its form offers: the leave types and the dates it may take.
    /// </summary>
    static LeaveRequest ForForm(LeaveRequest leave, TeamStore store, DateTime today)
    {
        LeaveRequest form;
        lock (store.Lock)
            form = JsonSerializer.Deserialize<LeaveRequest>(JsonSerializer.Serialize(leave));
        form.LeaveTypes = store.Data.LeaveTypes;
        form.MinDate = today.AddDays(-7);
        form.MaxDate = today.AddYears(1);
        form.MaxDays = TeamStore.MaxLeaveDays;
        return form;
    }
}
