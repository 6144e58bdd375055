// Stands in for the company server's totals: an employee's shifts and hours per week and location,
// summed from the schedule and the time worked.
using TeamApp.Models.DataTransferObjects;
using TeamWork.Core;

namespace TeamWorkApi.Store;

public partial class TeamStore
{
    /// <summary>
    /// One row per week (from its first day) and location, from the week of the first of January of
    /// the date's year to the week of the date: the count of the employee's shifts and their hours,
    /// where the hours worked (the time entries) stand for those of the shifts they were worked on,
    /// and entries worked on no shift add theirs.
    /// </summary>
    public List<TotalsGridItemDto> WeekTotals(int employeeId, DateTime date, DayOfWeek firstDay, DateTime now)
    {
        var first = DateTimeUtility.FirstDayOfWeek(new DateTime(date.Year, 1, 1), firstDay);
        var last = DateTimeUtility.FirstDayOfWeek(date, firstDay).AddDays(7);
        var entries = TimeEntriesOf(employeeId, first, last.AddDays(-1)).Where(e => e.Status != TimeEntry.Void).ToList();
        List<Shift> shifts;
        lock (Lock)
            shifts = Data.Shifts.Where(s => s.EmployeeId == employeeId).ToList();
        var items = shifts.Where(s => s.Start >= first && s.Start < last)
            .Select(s => (s.Start, s.LocId, Count: 1, Hours: entries.Any(e => Worked(e, s, now)) ? 0 : s.Hours))
            .Concat(entries.Select(e => (Start: e.Date.Value, LocId: e.LocationId, Count: 0, Hours: (double)(e.Hours ?? 0))));
        return items.GroupBy(i => (Week: DateTimeUtility.FirstDayOfWeek(i.Start, firstDay), i.LocId))
            .Select(g => new TotalsGridItemDto
            {
                Location = Data.Locations.FirstOrDefault(l => l.BusinessId == g.Key.LocId)?.Name,
                DateValue = g.Key.Week,
                ItemCount = g.Sum(i => i.Count),
                Hours = g.Sum(i => i.Hours)
            })
            .OrderBy(t => t.DateValue).ThenBy(t => t.Location).ToList();
    }
}
