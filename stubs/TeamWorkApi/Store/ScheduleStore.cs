// Stands in for the company server's schedule actions: an employee's shifts by period and everyone's
// at a location, a shift as its employee sees it with the actions it offers, and splitting, merging,
// approving, unassigning and cancelling a shift in the store.
using System.Globalization;
using TeamWork.Core;

namespace TeamWorkApi.Store;

public partial class Shift
{
    /// <summary>
    /// The schedule asks the employee to OK this shift (EmpApproved once they have).
    /// </summary>
    public bool NeedsApproval { get; set; }
}

public partial class TeamStore
{
    /// <summary>
    /// The shortest part a split may leave, in hours; splits fall on the half hour.
    /// </summary>
    public const double MinShiftLength = 1;

    /// <summary>
    /// The first day after a period of the given range ("m", "w" or "d") that starts on the date.
    /// </summary>
    public static DateTime PeriodEnd(DateTime start, string range) => range switch
    {
        "m" => start.AddMonths(1),
        "w" => start.AddDays(7),
        _ => start.AddDays(1)
    };

    /// <summary>
    /// The shifts that start on the dates from..to (to included), of one employee or (null) of a
    /// location, in time order.
    /// </summary>
    public List<Shift> ShiftsBetween(DateTime from, DateTime to, int? employeeId, int? locId = null)
    {
        lock (Lock)
            return Data.Shifts.Where(s => s.Start.Date >= from.Date && s.Start.Date <= to.Date
                    && (employeeId == null || s.EmployeeId == employeeId) && (locId == null || s.LocId == locId))
                .OrderBy(s => s.Start).ToList();
    }

    /// <summary>
    /// The shift, when it is the employee's or at a location of theirs whose schedule they may see.
    /// </summary>
    public Shift FindShift(EmployeeSession me, int id)
    {
        lock (Lock)
            return Data.Shifts.FirstOrDefault(s => s.Id == id && (s.EmployeeId == me.Employee.Id
                || me.HasFeature(Feature.ScheduleELocalView) && me.Employee.LocationIds.Contains(s.LocId ?? 0)));
    }

    /// <summary>
    /// The back-to-back shift before this one: same employee, location and station, ending as it
    /// starts.
    /// </summary>
    Shift PreviousOf(Shift shift) =>
        Data.Shifts.FirstOrDefault(s => s != shift && s.EmployeeId == shift.EmployeeId && s.LocId == shift.LocId && s.StnName == shift.StnName && s.End == shift.Start);

    /// <summary>
    /// The times the shift may be split at: each half hour that leaves both parts MinShiftLength
    /// long, on the day it starts. The value is the minutes from the start.
    /// </summary>
    public static List<Choice> SplitTimes(Shift shift)
    {
        var times = new List<Choice>();
        var first = shift.Start.Date.AddMinutes(Math.Ceiling((shift.Start.AddHours(MinShiftLength) - shift.Start.Date).TotalMinutes / 30) * 30);
        for (var at = first; at <= shift.End.AddHours(-MinShiftLength) && at.Date == shift.Start.Date; at = at.AddMinutes(30))
            times.Add(new Choice { Value = (int)(at - shift.Start).TotalMinutes, Name = at.ToString("h:mm tt", CultureInfo.InvariantCulture) });
        return times;
    }

    /// <summary>
    /// The shift as the employee sees it, with the actions it offers them.
    /// </summary>
    public EmpShift ViewOf(EmployeeSession me, Shift shift)
    {
        lock (Lock)
        {
            var mine = shift.EmployeeId == me.Employee.Id;
            var ahead = mine && shift.Start > me.NowLocal;
            var view = Copy(shift, new EmpShift());
            view.IsApproved = shift.EmpApproved;
            view.ShowApproveLink = mine && shift.NeedsApproval && !shift.EmpApproved;
            view.ShowSplitLink = ahead && me.HasFeature(Feature.ScheduleLocalSplitShifts) && SplitTimes(shift).Any();
            view.ShowMergeLink = ahead && me.HasFeature(Feature.ScheduleLocalMergeShifts) && PreviousOf(shift) != null;
            view.ShowCancelLink = ahead && me.HasFeature(Feature.ScheduleLocalDeleteShift);
            view.ShowUnassignLink = ahead && me.EnterpriseSettingOn(Setting.EmpAllowUnassign);
            SwapLinks(me, shift, view);
            return view;
        }
    }

    /// <summary>
    /// The swap, trade and reclaim links of a shift, where the swapboard sets them.
    /// </summary>
    partial void SwapLinks(EmployeeSession me, Shift shift, EmpShift view);

    /// <summary>
    /// The shift with the split times it offers (CanSplit when it may be split or merged).
    /// </summary>
    public EmpSplitShift SplitViewOf(EmployeeSession me, Shift shift)
    {
        lock (Lock)
        {
            var view = ViewOf(me, shift);
            var split = Copy(shift, new EmpSplitShift());
            split.CanSplit = view.ShowSplitLink || view.ShowMergeLink;
            split.SplitTimes = view.ShowSplitLink ? SplitTimes(shift) : new List<Choice>();
            split.MinShiftLength = MinShiftLength;
            split.NoSplitAfterMidnight = true;
            split.AccountTimeZone = me.TimeZoneLocal.Id;
            return split;
        }
    }

    /// <summary>
    /// Splits the employee's shift at the time into two back-to-back shifts; null, or why not.
    /// </summary>
    public string SplitShift(EmployeeSession me, int id, DateTime at)
    {
        lock (Lock)
        {
            var shift = Data.Shifts.FirstOrDefault(s => s.Id == id && s.EmployeeId == me.Employee.Id);
            if (shift == null || !ViewOf(me, shift).ShowSplitLink)
                return "This shift cannot be split.";
            if (!SplitTimes(shift).Any(t => shift.Start.AddMinutes(t.Value) == at))
                return "The shift cannot be split at " + at.ToString("g", CultureInfo.InvariantCulture) + ".";
            var second = Copy(shift, new Shift { EmployeeId = shift.EmployeeId, NeedsApproval = shift.NeedsApproval });
            second.Id = Data.Shifts.Max(s => s.Id) + 1;
            second.Start = at;
            if (shift.BreakStart < at)
                second.BreakStart = second.BreakEnd = null;
            else
                shift.BreakStart = shift.BreakEnd = null;
            shift.End = at;
            shift.Hours = (shift.End - shift.Start).TotalHours;
            second.Hours = (second.End - second.Start).TotalHours;
            Data.Shifts.Add(second);
            return null;
        }
    }

    /// <summary>
    /// Merges the employee's shift into the back-to-back shift before it; null, or why not.
    /// </summary>
    public string MergeShift(EmployeeSession me, int id)
    {
        lock (Lock)
        {
            var shift = Data.Shifts.FirstOrDefault(s => s.Id == id && s.EmployeeId == me.Employee.Id);
            if (shift == null || !ViewOf(me, shift).ShowMergeLink)
                return "This shift cannot be merged.";
            var previous = PreviousOf(shift);
            previous.End = shift.End;
            previous.Hours = (previous.End - previous.Start).TotalHours;
            previous.BreakStart ??= shift.BreakStart;
            previous.BreakEnd ??= shift.BreakEnd;
            Data.Shifts.Remove(shift);
            return null;
        }
    }

    /// <summary>
    /// The employee OKs their shift; null, or why not.
    /// </summary>
    public string ApproveShift(EmployeeSession me, int id)
    {
        lock (Lock)
        {
            var shift = Data.Shifts.FirstOrDefault(s => s.Id == id && s.EmployeeId == me.Employee.Id);
            if (shift == null || !ViewOf(me, shift).ShowApproveLink)
                return "This shift has nothing to approve.";
            shift.EmpApproved = true;
            return null;
        }
    }

    /// <summary>
    /// Takes the employee off their shift (it stays open) or, on cancel, removes the shift; null, or
    /// why not.
    /// </summary>
    public string DropShift(EmployeeSession me, int id, bool cancel)
    {
        lock (Lock)
        {
            var shift = Data.Shifts.FirstOrDefault(s => s.Id == id && s.EmployeeId == me.Employee.Id);
            var view = shift == null ? null : ViewOf(me, shift);
            if (view == null || !(cancel ? view.ShowCancelLink : view.ShowUnassignLink))
                return cancel ? "This shift cannot be cancelled." : "This shift cannot be removed.";
            if (cancel)
                Data.Shifts.Remove(shift);
            else
                (shift.EmployeeId, shift.EmpName, shift.EmpApproved) = (null, null, false);
            return null;
        }
    }

    /// <summary>
    /// The shift's fields, as the app reads them, copied into a shift of another kind.
    /// </summary>
    public static T Copy<T>(BaseShift from, T to) where T : BaseShift
    {
        (to.Id, to.SchId, to.LocId, to.LocName, to.StnName, to.CliName, to.EmpName, to.Title, to.ShiftGroup, to.Notes) =
            (from.Id, from.SchId, from.LocId, from.LocName, from.StnName, from.CliName, from.EmpName, from.Title, from.ShiftGroup, from.Notes);
        (to.Start, to.End, to.BreakStart, to.BreakEnd, to.Hours, to.IsEnabled, to.EmpApproved) =
            (from.Start, from.End, from.BreakStart, from.BreakEnd, from.Hours, true, from.EmpApproved);
        return to;
    }
}
