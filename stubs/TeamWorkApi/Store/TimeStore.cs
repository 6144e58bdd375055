// Stands in for the company server's time keeping: the employees' time entries (clocked on and off,
// or entered on the time card), seeded as days from the day the server starts like the shifts.
// Times are local to the enterprise, as the shifts' are.
using TeamWork.Core;
using TimeEntryEntity = TeamWork.Modules.Time.UI.TimeEntryEntity;

namespace TeamWorkApi.Store;

public partial class StoreData
{
    public List<TimeEntry> TimeEntries { get; set; } = new();
}

/// <summary>
/// A time entry of an employee: clocked (ClockOn/ClockOff), entered by the employee (EmpOn/EmpOff)
/// or set by a manager (On/Off); the later kind wins. Status: 0 OK, 1 flagged as an error, 2 void
/// (the time editor shows OK with the flag button for 0, ERROR for others but 2).
/// </summary>
public class TimeEntry : TimeEntryEntity
{
    public const int Ok = 0, Error = 1, Void = 2;

    public bool IsError => Status == Error;
    /// <summary>
    /// In the seed: the day from today, and the clock times the entry runs from and to (a To at or
    /// before From ends the next day); they become EmpOn and EmpOff.
    /// </summary>
    public int? Day { get; set; }
    public TimeSpan? From { get; set; }
    public TimeSpan? To { get; set; }

    public DateTime? InTime => On ?? EmpOn ?? ClockOn;
    public DateTime? OutTime => InTime == On ? Off : InTime == EmpOn ? EmpOff : ClockOff;
    /// <summary>
    /// Clocked on and not yet off.
    /// </summary>
    public bool IsOpen => ClockOn != null && ClockOff == null && EmpOn == null && On == null;
}

public partial class TeamStore
{
    partial void LoadTimeEntries()
    {
        var today = SeedDay0();
        foreach (var entry in Data.TimeEntries.Where(e => e.Day != null && e.From != null && e.To != null))
        {
            entry.EmpOn = today.AddDays(entry.Day.Value) + entry.From.Value;
            entry.EmpOff = today.AddDays(entry.Day.Value) + entry.To.Value + (entry.To <= entry.From ? TimeSpan.FromDays(1) : TimeSpan.Zero);
            FillTimeEntry(entry);
        }
    }

    /// <summary>
    /// The employee's entries whose work date is from the first to the last date, in time order.
    /// </summary>
    public List<TimeEntry> TimeEntriesOf(int employeeId, DateTime first, DateTime last)
    {
        lock (Lock)
            return Data.TimeEntries.Where(e => e.EmployeeId == employeeId && e.Date >= first.Date && e.Date <= last.Date)
                .OrderBy(e => e.InTime).ToList();
    }

    public TimeEntry FindTimeEntry(int employeeId, int id)
    {
        lock (Lock)
            return Data.TimeEntries.FirstOrDefault(e => e.EmployeeId == employeeId && e.Id == id);
    }

    /// <summary>
    /// The entry the employee is clocked on with, or null when clocked off.
    /// </summary>
    public TimeEntry OpenTimeEntry(int employeeId)
    {
        lock (Lock)
            return Data.TimeEntries.LastOrDefault(e => e.EmployeeId == employeeId && e.IsOpen);
    }

    /// <summary>
    /// Adds the entry for the employee under a new id and answers it.
    /// </summary>
    public TimeEntry AddTimeEntry(Employee employee, TimeEntry entry)
    {
        lock (Lock)
        {
            entry.Id = Data.TimeEntries.Select(e => e.Id ?? 0).DefaultIfEmpty(0).Max() + 1;
            entry.EmployeeId = employee.Id;
            entry.Status ??= TimeEntry.Ok;
            FillTimeEntry(entry);
            Data.TimeEntries.Add(entry);
            return entry;
        }
    }

    /// <summary>
    /// Sets the work date, the names and the hours from the entry's times and break.
    /// </summary>
    public void FillTimeEntry(TimeEntry entry)
    {
        var employee = Data.Employees.FirstOrDefault(e => e.Id == entry.EmployeeId);
        entry.EmpName = employee?.FullName;
        entry.LocationId ??= employee?.LocationIds.FirstOrDefault();
        entry.Date = entry.InTime?.Date ?? entry.Date;
        if (entry.ClockOn != null && entry.ClockOff != null)
            entry.ClockHours = (entry.ClockOff.Value - entry.ClockOn.Value).TotalHours;
        entry.Hours = entry.InTime != null && entry.OutTime != null
            ? (float)Math.Max(0, (entry.OutTime.Value - entry.InTime.Value).TotalHours - (entry.BreakHours ?? 0))
            : null;
    }

    /// <summary>
    /// The entry as a timesheet row.
    /// </summary>
    public TimesheetEntry ToTimesheetEntry(TimeEntry entry)
    {
        var location = Data.Locations.FirstOrDefault(l => l.BusinessId == entry.LocationId);
        return new TimesheetEntry
        {
            Id = entry.Id ?? 0, EmpId = entry.EmployeeId ?? 0, EmpName = entry.EmpName, Type = entry.Type,
            LocId = entry.LocationId ?? 0, LocName = location?.Name, StnId = entry.StnId,
            Date = entry.Date, EmpOn = entry.EmpOn, EmpOff = entry.EmpOff, On = entry.InTime, Off = entry.OutTime,
            Regular = entry.Hours, Break = entry.BreakHours, Total = entry.Hours, Notes = entry.EmployeeNotes,
            IsError = entry.IsError, ErrorTotal = entry.IsError ? entry.Hours : null, ClockReason = entry.ClockReason,
            IsEmployeeAlert = entry.IsEmployeeAlert == true, ActivityName = entry.Activity, GeoOn = entry.GeoOn, GeoOff = entry.GeoOff
        };
    }
}
