// Stands in for the company server's leave management: the leave types and the employees' leave
// requests, their daily hours worked out from the dates and the employee's schedule.
using TeamWork.Core;

namespace TeamWorkApi.Store;

public partial class StoreData
{
    /// <summary>
    /// The leave types employees may ask for; the seed file may name its own.
    /// </summary>
    public List<LeaveType> LeaveTypes { get; set; } = new()
    {
        new LeaveType { Id = 1, Code = "VAC", Title = "Vacation" },
        new LeaveType { Id = 2, Code = "SICK", Title = "Sick", AutoApprove = true },
        new LeaveType { Id = 3, Code = "PER", Title = "Personal" }
    };

    public List<LeaveRequest> Leave { get; set; } = new();
}

public partial class TeamStore
{
    /// <summary>
    /// The longest request, in days.
    /// </summary>
    public const int MaxLeaveDays = 365;

    /// <summary>
    /// The hours of leave on each day from Start to End: the hours of the employee's shifts that
    /// day, or of their part between StartTime and EndTime when the request gives times (an
    /// EndTime at or before StartTime ends the next day).
    /// </summary>
    public List<BaseValue> DailyLeaveHours(int employeeId, LeaveRequest request)
    {
        var days = new List<BaseValue>();
        for (var day = request.Start.Date; day <= request.End.Date && days.Count < MaxLeaveDays; day = day.AddDays(1))
        {
            var hours = ShiftsOn(employeeId, day).Sum(shift =>
            {
                if (request.StartTime == null || request.EndTime == null)
                    return shift.Hours;
                var from = day + request.StartTime.Value.TimeOfDay;
                var to = day + request.EndTime.Value.TimeOfDay;
                if (to <= from)
                    to = to.AddDays(1);
                var overlap = (shift.End < to ? shift.End : to) - (shift.Start > from ? shift.Start : from);
                return Math.Max(0, overlap.TotalHours);
            });
            days.Add(new BaseValue { Id = days.Count + 1, Title = day.ToString("ddd"), Date = day, Value = hours });
        }
        return days;
    }

    /// <summary>
    /// The employee's leave requests that touch the given year, in date order.
    /// </summary>
    public List<LeaveRequest> LeaveOf(int employeeId, int year)
    {
        lock (Lock)
            return Data.Leave.Where(l => l.EmpId == employeeId && l.Start.Year <= year && l.End.Year >= year).OrderBy(l => l.Start).ToList();
    }

    public LeaveRequest FindLeave(int employeeId, int id)
    {
        lock (Lock)
            return Data.Leave.FirstOrDefault(l => l.EmpId == employeeId && l.Id == id);
    }

    /// <summary>
    /// Saves a new request (Id 0) or the changes to one still requested, and answers an error, or
    /// null when saved. The type must be one of the leave types and the dates must not overlap
    /// another of the employee's requested or granted leave. A type or enterprise set to approve
    /// leave automatically grants it at once.
    /// </summary>
    public string SaveLeave(Employee employee, LeaveRequest request)
    {
        var type = Data.LeaveTypes.FirstOrDefault(t => t.Id == request.TypeId);
        if (type == null && Data.LeaveTypes.Count > 0)
            return "The Leave Type field is required.";
        var days = (request.End.Date - request.Start.Date).Days + 1;
        if (days < 1 || days > MaxLeaveDays)
            return $"The leave must run from 1 to {MaxLeaveDays} days, the end not before the start.";
        var dayHours = request.DayHours is { Count: > 0 }
            ? request.DayHours
            : DailyLeaveHours(employee.Id, request).Select(d => d.ToBaseValueNull()).ToList();
        lock (Lock)
        {
            var saved = request.Id == 0 ? new LeaveRequest { Id = Data.Leave.Select(l => l.Id).DefaultIfEmpty(0).Max() + 1 } : FindLeave(employee.Id, request.Id);
            if (saved == null || (request.Id != 0 && !saved.CanEdit))
                return "This leave request can no longer be changed.";
            if (Data.Leave.Any(l => l.EmpId == employee.Id && l.Id != saved.Id && IsActive(l)
                                    && l.Start.Date <= request.End.Date && l.End.Date >= request.Start.Date))
                return "The dates overlap other leave.";

            var status = type?.AutoApprove == true || Data.Configuration.LeaveAutoApprove ? LeaveStatusType.Granted : LeaveStatusType.Requested;
            saved.EmpId = employee.Id;
            saved.EmpName = employee.FullName;
            saved.Start = request.Start.Date;
            saved.End = request.End.Date;
            saved.Days = days;
            saved.StartTime = request.StartTime;
            saved.EndTime = request.EndTime;
            saved.TypeId = type?.Id;
            saved.TypeName = type?.Title;
            saved.Notes = request.Notes;
            saved.DayHours = dayHours;
            saved.Hours = dayHours.Sum(d => d.Value ?? 0);
            saved.Created ??= DateTime.UtcNow;
            SetStatus(saved, status);
            if (request.Id == 0)
                Data.Leave.Add(saved);
        }
        return null;
    }

    /// <summary>
    /// Cancels the employee's requested or granted leave; false when there is none such.
    /// </summary>
    public bool CancelLeave(int employeeId, int id)
    {
        lock (Lock)
        {
            var leave = FindLeave(employeeId, id);
            if (leave == null || !IsActive(leave))
                return false;
            SetStatus(leave, LeaveStatusType.Cancelled);
            return true;
        }
    }

    static bool IsActive(LeaveRequest leave) =>
        leave.Status is (int)LeaveStatusType.Requested or (int)LeaveStatusType.Granted;

    /// <summary>
    /// Sets the status and what the employee may then do: change a request not yet granted, and
    /// cancel it until it is cancelled.
    /// </summary>
    static void SetStatus(LeaveRequest leave, LeaveStatusType status)
    {
        leave.Status = (int)status;
        leave.StatusText = status.ToString();
        leave.CanEdit = status == LeaveStatusType.Requested;
        leave.CanDelete = IsActive(leave);
    }
}
