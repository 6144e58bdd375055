// Stands in for the company server's attendance: an employee's attendance records, worked out from
// their shifts and time entries (absent, on late, off early, on with no shift).
using System.Text.RegularExpressions;
using TeamWork.Core;

namespace TeamWorkApi.Store;

public partial class TeamStore
{
    /// <summary>
    /// The minutes an entry may start after its shift or end before it without a record.
    /// </summary>
    public const int AttendanceGraceMinutes = 5;

    /// <summary>
    /// The points each kind of record counts.
    /// </summary>
    public static readonly Dictionary<AttendanceType, decimal> AttendancePoints = new()
    {
        [AttendanceType.Absent] = 1, [AttendanceType.LateIn] = 0.5m, [AttendanceType.EarlyOut] = 0.5m, [AttendanceType.NotScheduled] = 0
    };

    /// <summary>
    /// Whether the entry (not void) is worked during the shift; an entry still clocked on runs to now.
    /// </summary>
    static bool Worked(TimeEntry entry, Shift shift, DateTime now) =>
        entry.Status != TimeEntry.Void && entry.InTime < shift.End && (entry.OutTime ?? now) > shift.Start;

    /// <summary>
    /// The employee's attendance from the first to the last date, up to now, in date order:
    /// a shift begun with no time worked during it by its end is an absence; one whose first entry
    /// starts or last entry ends past the grace minutes is on late or off early; an entry during no
    /// shift is on unscheduled.
    /// </summary>
    List<(DateTime Date, AttendanceType Type, string Message)> AttendanceOf(int employeeId, DateTime first, DateTime last, DateTime now)
    {
        var records = new List<(DateTime Date, AttendanceType Type, string Message)>();
        var grace = TimeSpan.FromMinutes(AttendanceGraceMinutes);
        var entries = TimeEntriesOf(employeeId, first.AddDays(-1), last.AddDays(1));
        List<Shift> shifts;
        lock (Lock)
            shifts = Data.Shifts.Where(s => s.EmployeeId == employeeId && s.Start.Date >= first.Date && s.Start.Date <= last.Date && s.Start < now).ToList();
        foreach (var shift in shifts)
        {
            var worked = entries.Where(e => Worked(e, shift, now)).ToList();
            var times = $"{shift.Start:h:mm tt} - {shift.End:h:mm tt} shift at {shift.LocName}";
            if (worked.Count == 0)
            {
                if (shift.End <= now)
                    records.Add((shift.Start, AttendanceType.Absent, $"No time worked for the {times}."));
                continue;
            }
            var on = worked.Min(e => e.InTime.Value);
            if (on > shift.Start + grace)
                records.Add((on, AttendanceType.LateIn, $"On at {on:h:mm tt} for the {times}, {(int)(on - shift.Start).TotalMinutes} minutes late."));
            var off = worked.Max(e => e.OutTime ?? now);
            if (worked.All(e => e.OutTime != null) && off < shift.End - grace)
                records.Add((off, AttendanceType.EarlyOut, $"Off at {off:h:mm tt} for the {times}, {(int)(shift.End - off).TotalMinutes} minutes early."));
        }
        List<Shift> all;
        lock (Lock)
            all = Data.Shifts.Where(s => s.EmployeeId == employeeId).ToList();
        foreach (var entry in entries.Where(e => e.Status != TimeEntry.Void && e.Date >= first.Date && e.Date <= last.Date && !all.Any(s => Worked(e, s, now))))
            records.Add((entry.InTime.Value, AttendanceType.NotScheduled, $"On at {entry.InTime:h:mm tt} with no shift scheduled."));
        return records.OrderBy(r => r.Date).ToList();
    }

    /// <summary>
    /// The employee's attendance records from the first to the last date, one line each.
    /// </summary>
    public List<Attend> AttendanceRecords(int employeeId, DateTime first, DateTime last, DateTime now) =>
        AttendanceOf(employeeId, first, last, now).Select((r, i) => new Attend
        {
            Id = i + 1, Title = $"{r.Date:ddd MM/dd/yyyy} {Words(r.Type)}", Message = r.Message, Count = 1, Points = AttendancePoints[r.Type]
        }).ToList();

    /// <summary>
    /// The employee's attendance records from the first to the last date, one line per kind: how
    /// many and their points.
    /// </summary>
    public List<Attend> AttendanceTotals(int employeeId, DateTime first, DateTime last, DateTime now) =>
        AttendanceOf(employeeId, first, last, now).GroupBy(r => r.Type).Select(g => new Attend
        {
            Id = (int)g.Key, Title = Words(g.Key), Count = g.Count(), Points = g.Count() * AttendancePoints[g.Key]
        }).OrderBy(a => a.Title).ToList();

    /// <summary>
    /// The kind's name in words: LateIn as "Late In".
    /// </summary>
    static string Words(AttendanceType type) => Regex.Replace(type.ToString(), "(?<!^)([A-Z])", " $1");
}
