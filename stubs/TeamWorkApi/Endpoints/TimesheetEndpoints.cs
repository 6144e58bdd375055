// Stands in for the company server's timesheet endpoints: the signed-in employee's pay periods, the
// timesheet of a pay period with its entries, approvals and differentials, and the employee's
// approval and unapproval of it.
using System.Globalization;
using TeamWork.Core.Time;
using TeamWorkApi.Store;

namespace TeamWorkApi.Endpoints;

public class TimesheetEndpoints : IEndpoints
{
    public void Map(WebApplication app, RouteGroupBuilder api)
    {
        // The period of the start date, or the one of the id when given.
        api.MapGet("/time/timesheet", (string startDate, int? payPeriodId, HttpContext http, TeamStore store) =>
            Period(store, startDate, payPeriodId) is { } period ? Results.Json(store.Timesheet(http.Employee(), period)) : NotADate());

        // The period before (dir false) or after (dir true) the one of the start date.
        api.MapGet("/time/timesheet/payperiod", (string startDate, bool dir, TeamStore store) =>
            Period(store, startDate, null) is { } period ? Results.Json(store.PayPeriod(period.PayPeriodId.Value + (dir ? 1 : -1))) : NotADate());

        api.MapGet("/time/timesheet/entries", (string startDate, int payPeriodId, HttpContext http, TeamStore store) =>
            Period(store, startDate, payPeriodId) is { } period ? Results.Json(store.TimesheetRows(http.Employee().Employee.Id, period, http.Employee().FirstDayOfWeek)) : NotADate());

        api.MapGet("/time/timesheet/approvals", (string startDate, int payPeriodId, HttpContext http, TeamStore store) =>
            Period(store, startDate, payPeriodId) is { } period ? Results.Json(store.TimesheetSummaries(http.Employee().Employee.Id, period, http.Employee().FirstDayOfWeek)) : NotADate());

        api.MapGet("/time/timesheet/differentials", (string startDate, int payPeriodId, HttpContext http, TeamStore store) =>
            Period(store, startDate, payPeriodId) is { } period ? Results.Json(store.TimesheetDifferentials(http.Employee().Employee.Id, period, http.Employee().FirstDayOfWeek)) : NotADate());

        api.MapPut("/time/timesheet/empApprove/{payPeriodId:int}", (int payPeriodId, HttpContext http, TeamStore store) =>
            payPeriodId < 1 ? Results.Text("No such pay period.", statusCode: StatusCodes.Status404NotFound)
                : store.ApproveTimesheet(http.Employee().Employee, payPeriodId) is { } error ? Results.Text(error, statusCode: StatusCodes.Status400BadRequest) : Results.Ok());

        api.MapPut("/time/timesheet/empUnapprove/{payPeriodId:int}", (int payPeriodId, HttpContext http, TeamStore store) =>
            store.UnapproveTimesheet(http.Employee().Employee.Id, payPeriodId) ? Results.Ok() : Results.Text("The timesheet is not approved.", statusCode: StatusCodes.Status400BadRequest));
    }

    /// <summary>
    /// The pay period of the id when one (above 0) is given, else the one the start date (as the
    /// app's culture writes it) falls in; null when the date is none.
    /// </summary>
    static PayPeriodInfo Period(TeamStore store, string startDate, int? payPeriodId)
    {
        if (payPeriodId > 0)
            return store.PayPeriod(payPeriodId.Value);
        return DateTime.TryParse(startDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
            || DateTime.TryParse(startDate, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? store.PayPeriodOf(date) : null;
    }

    static IResult NotADate() => Results.Text("startDate is not a date.", statusCode: StatusCodes.Status400BadRequest);
}
