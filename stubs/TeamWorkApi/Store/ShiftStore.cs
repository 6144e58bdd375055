// Stands in for the company server's schedule: the employees' shifts, seeded as days from the day the
// server starts (Day 0 is today in the enterprise's time zone) so the seed always has current shifts.
using TeamWork.Core;

namespace TeamWorkApi.Store;

public partial class StoreData
{
    public List<Shift> Shifts { get; set; } = new();
}

/// <summary>
/// A shift of the schedule and the employee it is assigned to (none for an open shift).
/// </summary>
public partial class Shift : BaseShift
{
    public int? EmployeeId { get; set; }
    /// <summary>
    /// In the seed: the day from today, and the clock times the shift runs from and to (a To at or
    /// before From ends the next day).
    /// </summary>
    public int Day { get; set; }
    public TimeSpan From { get; set; }
    public TimeSpan To { get; set; }
}

public partial class TeamStore
{
    /// <summary>
    /// Dates the seeded shifts from today and fills in their location and employee names.
    /// </summary>
    partial void LoadShifts()
    {
        var today = SeedDay0();
        foreach (var shift in Data.Shifts)
        {
            shift.Start = today.AddDays(shift.Day) + shift.From;
            shift.End = today.AddDays(shift.Day) + shift.To + (shift.To <= shift.From ? TimeSpan.FromDays(1) : TimeSpan.Zero);
            shift.Hours = (shift.End - shift.Start).TotalHours;
            shift.LocName = Data.Locations.FirstOrDefault(l => l.BusinessId == shift.LocId)?.Name;
            shift.EmpName = Data.Employees.FirstOrDefault(e => e.Id == shift.EmployeeId)?.FullName;
        }
    }

    /// <summary>
    /// Today in the enterprise's time zone: the day the seed's days count from.
    /// </summary>
    DateTime SeedDay0()
    {
        var zone = string.IsNullOrEmpty(Data.TimeZoneId) ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(Data.TimeZoneId);
        return TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, zone).Date;
    }

    /// <summary>
    /// The employee's shifts starting on the given local date, in time order.
    /// </summary>
    public List<Shift> ShiftsOn(int employeeId, DateTime date)
    {
        lock (Lock)
            return Data.Shifts.Where(s => s.EmployeeId == employeeId && s.Start.Date == date.Date).OrderBy(s => s.Start).ToList();
    }
}
