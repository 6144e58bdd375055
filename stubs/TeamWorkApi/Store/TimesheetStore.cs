// Stands in for the company server's timesheets: the pay periods of the enterprise's pay group, an
// employee's entries, hours, differentials and approval state in a pay period, and the employee's
// approval of a period.
using TeamWork.Core;
using TeamWork.Core.Time;

namespace TeamWorkApi.Store;

public partial class StoreData
{
    /// <summary>
    /// The pay group the employees are paid in: two weeks at a time from its start date.
    /// </summary>
    public PayGroup PayGroup { get; set; } = new()
    {
        Id = 1, Name = "Bi-weekly", GroupType = (int)PayGroupType.BiWeekly,
        BiWeekly = new PayGroupBiWeekly { WeekDay = DayOfWeek.Sunday, Start = new DateTime(2000, 1, 2) }
    };

    /// <summary>
    /// The employees' approvals of their timesheets: Id the employee, FolderId the pay period.
    /// </summary>
    public List<PayPeriodApproved> TimesheetApprovals { get; set; } = new();
}

public partial class TeamStore
{
    /// <summary>
    /// The hours of a week paid as regular time; the rest is overtime.
    /// </summary>
    public const float WeeklyRegularHours = 40;

    /// <summary>
    /// The differentials' categories: the hours of a day from one hour to another (past midnight
    /// when the second is smaller).
    /// </summary>
    public static readonly (string Name, int From, int To)[] Differentials = { ("Day", 6, 18), ("Evening", 18, 22), ("Night", 22, 6) };

    /// <summary>
    /// The pay period with the given id; periods are numbered from 1, the first from the pay group's
    /// start.
    /// </summary>
    public PayPeriodInfo PayPeriod(int id)
    {
        var start = Data.PayGroup.BiWeekly.Start.Value.AddDays(14 * (id - 1));
        return new PayPeriodInfo
        {
            PayPeriodId = id, StartDate = start, EndDate = start.AddDays(13), Days = 14,
            PayGroupId = Data.PayGroup.Id, PayGroup = Data.PayGroup.Name, Completed = start.AddDays(14) <= DateTime.Today
        };
    }

    /// <summary>
    /// The pay period the date falls in.
    /// </summary>
    public PayPeriodInfo PayPeriodOf(DateTime date) =>
        PayPeriod((int)Math.Floor((date.Date - Data.PayGroup.BiWeekly.Start.Value).TotalDays / 14) + 1);

    /// <summary>
    /// The employee's entries in the pay period.
    /// </summary>
    public List<TimeEntry> PayPeriodEntries(int employeeId, PayPeriodInfo period) =>
        TimeEntriesOf(employeeId, period.StartDate.Value, period.EndDate.Value);

    public PayPeriodApproved TimesheetApproval(int employeeId, int payPeriodId)
    {
        lock (Lock)
            return Data.TimesheetApprovals.FirstOrDefault(a => a.Id == employeeId && a.FolderId == payPeriodId);
    }

    /// <summary>
    /// Whether the employee has approved the timesheet of the pay period the date falls in, so its
    /// entries are locked.
    /// </summary>
    public bool TimesheetApproved(int employeeId, DateTime date) =>
        TimesheetApproval(employeeId, PayPeriodOf(date).PayPeriodId.Value) != null;

    /// <summary>
    /// What the employee may do with the timesheet of the pay period: unapprove it once approved;
    /// approve it when it has entries, none still clocked on and none flagged as an error.
    /// </summary>
    public EmployeeApprovalStatus TimesheetStatus(int employeeId, PayPeriodInfo period)
    {
        if (TimesheetApproval(employeeId, period.PayPeriodId.Value) != null)
            return EmployeeApprovalStatus.CanUnapprove;
        var entries = PayPeriodEntries(employeeId, period);
        if (entries.Any(e => e.IsOpen))
            return EmployeeApprovalStatus.HasOpen;
        if (entries.Any(e => e.IsError))
            return EmployeeApprovalStatus.HasErrors;
        return entries.Any(e => e.Status != TimeEntry.Void) ? EmployeeApprovalStatus.CanApprove : EmployeeApprovalStatus.CantApprove;
    }

    /// <summary>
    /// Approves the employee's timesheet of the pay period; answers an error, or null when approved.
    /// </summary>
    public string ApproveTimesheet(Employee employee, int payPeriodId)
    {
        lock (Lock)
        {
            var status = TimesheetStatus(employee.Id, PayPeriod(payPeriodId));
            if (status != EmployeeApprovalStatus.CanApprove)
                return status switch
                {
                    EmployeeApprovalStatus.CanUnapprove => "The timesheet is already approved.",
                    EmployeeApprovalStatus.HasOpen => "The timesheet has an entry still clocked on.",
                    EmployeeApprovalStatus.HasErrors => "The timesheet has entries flagged as errors.",
                    _ => "The timesheet has no entries to approve."
                };
            Data.TimesheetApprovals.Add(new PayPeriodApproved(payPeriodId, null, employee.FullName, DateTime.Now, true, employee.Id));
            return null;
        }
    }

    public bool UnapproveTimesheet(int employeeId, int payPeriodId)
    {
        lock (Lock)
            return Data.TimesheetApprovals.RemoveAll(a => a.Id == employeeId && a.FolderId == payPeriodId) > 0;
    }

    /// <summary>
    /// The pay period's entries as timesheet rows; the first 40 hours of each week are regular time
    /// and the rest overtime. Open, void and error entries count no hours.
    /// </summary>
    public List<TimesheetEntry> TimesheetRows(int employeeId, PayPeriodInfo period, DayOfWeek firstDay)
    {
        var rows = new List<TimesheetEntry>();
        foreach (var week in PayPeriodEntries(employeeId, period).GroupBy(e => DateTimeUtility.FirstDayOfWeek(e.Date.Value, firstDay)))
        {
            float weekHours = 0;
            foreach (var entry in week)
            {
                var row = ToTimesheetEntry(entry);
                row.IsVoid = entry.Status == TimeEntry.Void;
                var hours = row.IsVoid || row.IsError ? 0 : entry.Hours ?? 0;
                row.Regular = Math.Max(0, Math.Min(hours, WeeklyRegularHours - weekHours));
                row.OverTime = hours - row.Regular;
                row.RegularTotal = row.Total = hours;
                weekHours += hours;
                rows.Add(row);
            }
        }
        return rows;
    }

    /// <summary>
    /// The approval summary of the pay period for each location the employee has entries at: the
    /// entries open, in error, void and valid, and their hours.
    /// </summary>
    public List<TimesheetSummary> TimesheetSummaries(int employeeId, PayPeriodInfo period, DayOfWeek firstDay)
    {
        var entries = PayPeriodEntries(employeeId, period);
        return TimesheetRows(employeeId, period, firstDay).GroupBy(r => (r.LocId, r.LocName)).Select(g =>
        {
            var open = g.Count(r => entries.Any(e => e.Id == r.Id && e.IsOpen));
            var error = g.Count(r => r.IsError);
            var voided = g.Count(r => r.IsVoid);
            return new TimesheetSummary
            {
                LocId = g.Key.LocId, LocName = g.Key.LocName, EmpId = employeeId,
                Open = open, Error = error, Void = voided, Valid = g.Count() - open - error - voided,
                Regular = g.Sum(r => r.Regular), OverTime = g.Sum(r => r.OverTime), Break = g.Sum(r => r.Break ?? 0),
                RegularTotal = g.Sum(r => r.RegularTotal), Total = g.Sum(r => r.Total)
            };
        }).ToList();
    }

    /// <summary>
    /// Each counted entry of the pay period with its hours in each differential category (Diff0,
    /// Diff1...) and the name of the category it has most hours in.
    /// </summary>
    public List<TimesheetDifferential> TimesheetDifferentials(int employeeId, PayPeriodInfo period, DayOfWeek firstDay)
    {
        var entries = PayPeriodEntries(employeeId, period);
        return TimesheetRows(employeeId, period, firstDay).Where(r => r.Total > 0).Select(r =>
        {
            var entry = entries.First(e => e.Id == r.Id);
            var hours = Differentials.Select(d => HoursBetween(entry.InTime.Value, entry.OutTime.Value, d.From, d.To)).ToArray();
            return new TimesheetDifferential
            {
                Id = r.Id, EmpId = r.EmpId, EmpName = r.EmpName, LocId = r.LocId, LocName = r.LocName, Date = r.Date,
                On = r.On, Off = r.Off, Total = r.Total, Diff0 = hours[0], Diff1 = hours[1], Diff2 = hours[2],
                CategoryName = Differentials[Array.IndexOf(hours, hours.Max())].Name
            };
        }).ToList();
    }

    /// <summary>
    /// The hours from on to off that fall in the hours of a day from one hour to another.
    /// </summary>
    static float HoursBetween(DateTime on, DateTime off, int from, int to)
    {
        double hours = 0;
        for (var day = on.Date.AddDays(-1); day <= off.Date; day = day.AddDays(1))
        {
            var start = day.AddHours(from);
            var end = day.AddHours(to <= from ? to + 24 : to);
            hours += Math.Max(0, ((off < end ? off : end) - (on > start ? on : start)).TotalHours);
        }
        return (float)hours;
    }

    /// <summary>
    /// The employee's timesheet of the pay period: its dates, approval state, entries, summaries and
    /// differentials.
    /// </summary>
    public Timesheet Timesheet(EmployeeSession session, PayPeriodInfo period)
    {
        var employee = session.Employee;
        var approval = TimesheetApproval(employee.Id, period.PayPeriodId.Value);
        return new Timesheet
        {
            EmployeeId = employee.Id, FullName = employee.FullName, PayPeriodId = period.PayPeriodId, PayGroupId = period.PayGroupId,
            StartDate = period.StartDate, EndDate = period.EndDate, IsComplete = period.Completed == true,
            EmpApprovalStatus = (int)TimesheetStatus(employee.Id, period), EmpApprovalDate = approval?.Date,
            AllowAdd = approval == null, AllowClock = true, CanClockIn = true, CanEditTime = approval == null, ShowLocation = true,
            ShowOverTime = true, ShowBreak = true,
            Entries = TimesheetRows(employee.Id, period, session.FirstDayOfWeek),
            Approvals = TimesheetSummaries(employee.Id, period, session.FirstDayOfWeek),
            Differentials = TimesheetDifferentials(employee.Id, period, session.FirstDayOfWeek)
        };
    }
}
