// Stands in for the company server's time clock: clocking on opens a time entry of the employee at a
// location with the device's position, clocking off (or on elsewhere: a transfer) closes it, and a
// photo check marks the employee's clock as verified until the next clock.
using System.Globalization;
using TeamWork.Core;

namespace TeamWorkApi.Store;

public partial class StoreData
{
    /// <summary>
    /// The reasons an employee may give for a clock; the seed file may name its own.
    /// </summary>
    public List<Choice> ClockReasons { get; set; } = new()
    {
        new Choice { Value = 1, Name = "Forgot to clock" },
        new Choice { Value = 2, Name = "Left early" },
        new Choice { Value = 3, Name = "Manager asked" }
    };
}

public partial class TeamStore
{
    readonly HashSet<int> _photoVerified = new();

    public void VerifyPhoto(int employeeId)
    {
        lock (Lock)
            _photoVerified.Add(employeeId);
    }

    public bool PhotoVerified(int employeeId)
    {
        lock (Lock)
            return _photoVerified.Contains(employeeId);
    }

    /// <summary>
    /// Clocks the employee on at the time at one of their locations (their first when none is
    /// given); when already on, the open entry is clocked off first (a transfer). Answers an error,
    /// or null when clocked on.
    /// </summary>
    public string ClockOn(Employee employee, DateTime now, int? locationId, int? projectTaskId, string activity,
        string reason, string note, float latitude, float longitude)
    {
        if (locationId != null && !employee.LocationIds.Contains(locationId.Value))
            return "You do not work at that location.";
        if (!ClockReason(reason, out var reasonName))
            return "No such clock reason.";
        lock (Lock)
        {
            if (OpenTimeEntry(employee.Id) is { } open)
                Close(open, now, null, null, latitude, longitude);
            AddTimeEntry(employee, new TimeEntry
            {
                Type = "IN", ClockOn = now, LocationId = locationId, ProjectTaskId = projectTaskId,
                Activity = string.IsNullOrEmpty(activity) ? null : activity, ClockReason = reasonName,
                EmployeeNotes = string.IsNullOrEmpty(note) ? null : note,
                Latitude = latitude, Longitude = longitude, GeoOn = Geo(latitude, longitude)
            });
            _photoVerified.Remove(employee.Id);
        }
        return null;
    }

    /// <summary>
    /// Clocks the employee off the open entry at the time; answers an error, or null when done.
    /// </summary>
    public string ClockOff(Employee employee, DateTime now, string reason, string note, float latitude, float longitude)
    {
        if (!ClockReason(reason, out var reasonName))
            return "No such clock reason.";
        lock (Lock)
        {
            var open = OpenTimeEntry(employee.Id);
            if (open == null)
                return "You are not clocked on.";
            Close(open, now, reasonName, note, latitude, longitude);
            _photoVerified.Remove(employee.Id);
        }
        return null;
    }

    void Close(TimeEntry entry, DateTime now, string reason, string note, float latitude, float longitude)
    {
        entry.ClockOff = now < entry.ClockOn ? entry.ClockOn : now;
        entry.GeoOff = Geo(latitude, longitude);
        entry.ClockReason = reason ?? entry.ClockReason;
        if (!string.IsNullOrEmpty(note))
            entry.EmployeeNotes = string.IsNullOrEmpty(entry.EmployeeNotes) ? note : entry.EmployeeNotes + " " + note;
        FillTimeEntry(entry);
    }

    /// <summary>
    /// No reason, or the name of the reason whose id is given; false for an unknown id.
    /// </summary>
    bool ClockReason(string reason, out string name)
    {
        name = null;
        if (string.IsNullOrEmpty(reason))
            return true;
        name = Data.ClockReasons.FirstOrDefault(r => r.Value.ToString(CultureInfo.InvariantCulture) == reason)?.Name;
        return name != null;
    }

    static string Geo(float latitude, float longitude) =>
        latitude == 0 && longitude == 0 ? null : string.Create(CultureInfo.InvariantCulture, $"{latitude}, {longitude}");
}
