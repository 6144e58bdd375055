// Stands in for the company server's totals: an employee's shifts and hours per week and location,
// summed from the schedule.
using TeamApp.Models.DataTransferObjects;
using TeamWork.Core;

namespace TeamWorkApi.Store;

public partial class TeamStore
{
    /// <summary>
    /// One row per week (from its first day) and location, from the week of the first of January of
    /// the date's year to the week of the date: the count of the employee's shifts and their hours.
    /// </summary>
    public List<TotalsGridItemDto> WeekTotals(int employeeId, DateTime date, DayOfWeek firstDay)
    {
        var first = DateTimeUtility.FirstDayOfWeek(new DateTime(date.Year, 1, 1), firstDay);
        var last = DateTimeUtility.FirstDayOfWeek(date, firstDay).AddDays(7);
        lock (Lock)
            return Data.Shifts.Where(s => s.EmployeeId == employeeId && s.Start >= first && s.Start < last)
                .GroupBy(s => (Week: DateTimeUtility.FirstDayOfWeek(s.Start, firstDay), s.LocId))
                .Select(g => new TotalsGridItemDto
                {
                    Location = Data.Locations.FirstOrDefault(l => l.BusinessId == g.Key.LocId)?.Name,
                    DateValue = g.Key.Week,
                    ItemCount = g.Count(),
                    Hours = g.Sum(s => s.Hours)
                })
                .OrderBy(t => t.DateValue).ThenBy(t => t.Location).ToList();
    }
}
