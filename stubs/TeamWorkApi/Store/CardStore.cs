// Stands in for the company server's time card: the week's days with the employee's shifts and time
// entries, entries the employee adds or changes, and entries they flag as an error.
using TeamWork.Core;
using TimeEntryEntity = TeamWork.Modules.Time.UI.TimeEntryEntity;

namespace TeamWorkApi.Store;

public partial class TeamStore
{
    /// <summary>
    /// The card of the week holding the date: each day's shifts and entries (an entry flagged as an
    /// error, and a shift with an entry that day, titled with a '*'), their hours, and their totals by
    /// location. Time may be added up to today.
    /// </summary>
    public TimeCard CardOf(EmployeeSession me, DateTime date)
    {
        var first = date.Date.AddDays(-(((int)date.DayOfWeek - (int)me.FirstDayOfWeek + 7) % 7));
        var card = new TimeCard();
        var shiftTotals = new Dictionary<string, TimeCardTotal>();
        var entryTotals = new Dictionary<string, TimeCardTotal>();
        for (var day = first; day < first.AddDays(7); day = day.AddDays(1))
        {
            var entries = TimeEntriesOf(me.Employee.Id, day, day).Where(e => e.Status != TimeEntry.Void).ToList();
            var cardDay = new TimeCardDay { CardDate = day, CanAdd = me.HasFeature(Feature.TimeLocalCard) && day <= me.NowLocal.Date };
            foreach (var shift in ShiftsOn(me.Employee.Id, day))
            {
                var worked = entries.Any(e => e.InTime < shift.End && (e.OutTime ?? e.InTime) >= shift.Start);
                Add(cardDay.Shifts, shiftTotals, shift.LocName, new BaseValue
                {
                    Id = shift.Id, Date = day, Value = shift.Hours, Description = shift.StnName,
                    Title = Span(shift.Start, shift.End) + (worked ? "*" : "")
                });
            }
            foreach (var entry in entries)
                Add(cardDay.Entries, entryTotals, Data.Locations.FirstOrDefault(l => l.BusinessId == entry.LocationId)?.Name, new BaseValue
                {
                    Id = entry.Id ?? 0, Date = day, Value = entry.Hours ?? 0, Description = entry.EmployeeNotes,
                    Title = Span(entry.InTime, entry.OutTime) + (entry.IsError ? "*" : "")
                });
            cardDay.PlanTotal = cardDay.Shifts.Sum(s => s.Value);
            cardDay.ActualTotal = (float)cardDay.Entries.Sum(e => e.Value);
            card.Days.Add(cardDay);

            void Add(List<BaseValue> list, Dictionary<string, TimeCardTotal> totals, string key, BaseValue value)
            {
                list.Add(value);
                if (!totals.TryGetValue(key ?? "", out var total))
                    totals[key ?? ""] = total = new TimeCardTotal { Key = key };
                total.Total += value.Value;
                var entity = total.Entities.FirstOrDefault(e => e.CardDate == day);
                if (entity == null)
                    total.Entities.Add(entity = new TimeCardDayEntity { CardDate = day, CanAdd = cardDay.CanAdd, Entity = new List<BaseValue>() });
                entity.Entity.Add(value);
            }
        }
        card.Shifts = shiftTotals.Values.ToList();
        card.Entries = entryTotals.Values.ToList();
        card.PlanTotal = card.Days.Sum(d => d.PlanTotal);
        card.ActualTotal = card.Days.Sum(d => d.ActualTotal);
        return card;
    }

    static string Span(DateTime? from, DateTime? to) => $"{from:h:mm tt}-{to:h:mm tt}";

    /// <summary>
    /// Saves an entry the employee adds (no Id) or changes, with the times they give (an Off at or
    /// before On ends the next day) on a day up to today, at one of their locations, overlapping none
    /// of their other entries. Answers an error, or null when saved.
    /// </summary>
    public string SaveCardEntry(EmployeeSession me, TimeEntryEntity form)
    {
        if (!me.HasFeature(Feature.TimeLocalCard))
            return "Time card entries are not allowed for this employee.";
        if (form.On == null || form.Off == null)
            return "The Start Time and End Time fields are required.";
        var on = form.On.Value;
        var off = form.Off.Value <= on ? form.Off.Value.AddDays(1) : form.Off.Value;
        if (on.Date > me.NowLocal.Date)
            return "Time cannot be entered for a day still to come.";
        if ((form.BreakHours ?? 0) < 0 || (form.BreakHours ?? 0) > (off - on).TotalHours)
            return "The break must fit between the start and the end.";
        var locationId = form.LocationId ?? me.BusinessId;
        if (!me.Employee.LocationIds.Contains(locationId))
            return "You do not work at that location.";
        lock (Lock)
        {
            var entry = form.Id == null ? new TimeEntry { Type = "IN" } : FindTimeEntry(me.Employee.Id, form.Id.Value);
            if (entry == null || entry.Status == TimeEntry.Void)
                return "This entry can no longer be changed.";
            if (Data.TimeEntries.Any(e => e.EmployeeId == me.Employee.Id && e != entry && e.Status != TimeEntry.Void
                                          && e.InTime < off && (e.OutTime ?? DateTime.MaxValue) > on))
                return "The times overlap another entry.";
            entry.EmpOn = on;
            entry.EmpOff = off;
            entry.On = entry.Off = null;
            entry.BreakHours = form.BreakHours;
            entry.LocationId = locationId;
            entry.ProjectTaskId = form.ProjectTaskId;
            entry.Activity = form.Activity;
            entry.EmployeeNotes = form.EmployeeNotes;
            entry.IsEmployeeAlert = form.IsEmployeeAlert;
            if (form.Id == null)
                AddTimeEntry(me.Employee, entry);
            else
                FillTimeEntry(entry);
        }
        return null;
    }

    /// <summary>
    /// Flags the employee's entry as an error, or takes the flag off; false when there is no such
    /// entry or it is void.
    /// </summary>
    public bool FlagTimeEntry(int employeeId, int id, bool isError)
    {
        lock (Lock)
        {
            var entry = FindTimeEntry(employeeId, id);
            if (entry == null || entry.Status == TimeEntry.Void)
                return false;
            entry.Status = isError ? TimeEntry.Error : TimeEntry.Ok;
            return true;
        }
    }
}
