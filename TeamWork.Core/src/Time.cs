/*
 * Data shapes for time tracking, moved between the server and the pages. They cover the editor for
 * one time entry, timesheet rows and approval summaries with hour totals, list filters, clock
 * rules, and schedule-versus-actual variance. The classes share fields through inheritance.
 * TimesheetBase carries location, employee and hour totals for TimesheetEntry, TimesheetSummary
 * and TimesheetCalc. TimesheetEntry is extended by TimeEntryActual, TimeEntryIssue and
 * TimesheetDifferential. TimeListConfig gives its display flags to Timesheet and TimeVM. Only
 * three members compute anything: OADate, IsReportLoc and ShowConfig. Everything else is stored as
 * assigned.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using TeamWork.Core.Time;

namespace TeamWork.Core
{
    /// <summary>
    /// The editor's state for one time entry. Entry, Reasons, Issues, Shifts and EntryIssues start
    /// as empty instances. Locations, ProjectTasks and Activities start null, so code that fills
    /// the editor must assign them before a page enumerates them.
    /// </summary>
    public class TimeEditor
    {
        /// <summary>
        /// Starts as a blank entity, so a new editor always has an Entry to fill. A blank entity
        /// has every nullable field null, Status 0 and coordinates 0.
        /// </summary>
        public TimeEntryEntity Entry { get; set; } = new TimeEntryEntity();

        public string StatusText { get; set; }
        public bool ShowCustomMessage { get; set; }

        public bool ShowLocations { get; set; }
        public bool ShowActivities { get; set; } 
        public bool ActivityRequired { get; set; }

        public List<Choice> Locations { get; set; }
        public List<Choice> ProjectTasks { get; set; }
        public List<ChoiceCode> Activities { get; set; }

        public bool ShowReasonNote { get; set; }
        public bool ShowReasonCode { get; set; }
        public List<Choice> Reasons { get; set; } = new List<Choice>();
        public bool IsOn { get; set; }
        public DateTime? OnUtc { get; set; }
        public string Messages { get; set; }
        /// <summary>
        /// Both bounds are optional. Nothing here checks that MinDate is on or before MaxDate.
        /// </summary>
        public DateTime? MinDate { get; set; }
        public DateTime? MaxDate { get; set; }

        public bool Enabled { get; set; }

        public List<BaseItem> Issues { get; set; } = new List<BaseItem>();
        /// <summary>
        /// Shifts are kept as untyped Newtonsoft JSON objects, so their fields are not checked at
        /// compile time. Readers must look properties up by name.
        /// </summary>
        public List<JObject> Shifts { get; set; } = new List<JObject>();
        public bool ShowDates { get; set; }
        public bool ShowSchedule { get; set; }
        public bool ShowActuals { get; set; }
        public bool CanEdit { get; set; }
        public bool ManagerStatusEdit { get; set; }
        public bool FlagAsError { get; set; }
        public bool CanRemoveFlagAsError { get; set; }
        public bool ShowTabs { get; set; }
        public bool ShowIssues { get; set; }
        public bool ShowSplit { get; set; }
        public bool ShowHistory { get; set; }

        public bool ShowSplitNotes { get; set; }
        public bool ShowEmpName { get; set; }
        public string EmpName { get; set; }
        public bool IsLeave { get; set; }
        /// <summary>
        /// Written as Time.TimeException because, inside TeamWork.Core, the name Time resolves to
        /// the TeamWork.Core.Time namespace, not to a type.
        /// </summary>
        public List<Time.TimeException> EntryIssues { get; set; } = new List<Time.TimeException>();

    }

    /// <summary>
    /// Carries a new entry plus TimeDependencies data. The copy constructor passes its argument to
    /// the base copy constructor. Neither constructor sets Entry or EmpName, so both stay null
    /// until assigned.
    /// </summary>
    public class TimeEditorAdd : TimeDependencies
    {
        public TimeEntryEntity Entry { get; set; }

        public string EmpName { get; set; }

        public TimeEditorAdd() : base()
        {

        }

        public TimeEditorAdd(TimeDependencies toCopy) : base(toCopy)
        {

        }

    }
    /// <summary>
    /// A timesheet row with extra display data: two location strings, ten employee user-defined
    /// fields, and time-of-day parts of the times.
    /// </summary>
    public class TimeEntryActual : TimesheetEntry
    {
        public string Location1 { get; set; }
        public string Location2 { get; set; }

        public string EmpUDF1 { get; set; }
        public string EmpUDF2 { get; set; }
        public string EmpUDF3 { get; set; }
        public string EmpUDF4 { get; set; }
        public string EmpUDF5 { get; set; }
        public string EmpUDF6 { get; set; }
        public string EmpUDF7 { get; set; }
        public string EmpUDF8 { get; set; }
        public string EmpUDF9 { get; set; }
        public string EmpUDF10 { get; set; }

        public string? HasStatus { get; set; }

        /// <summary>
        /// These TimeSpan parts sit beside the full EmpOn/EmpOff and On/Off DateTimes inherited
        /// from TimesheetEntry. Nothing here derives one from the other, so whoever fills the
        /// object must keep them in step.
        /// </summary>
        public TimeSpan? EmpOnTimeOnly { get; set; }
        public TimeSpan? EmpOffTimeOnly { get; set; }

        public TimeSpan? OnTimeOnly { get; set; }
        public TimeSpan? OffTimeOnly { get; set; }
    }

    /// <summary>
    /// A flat record of one time entry. It has three separate pairs of times: ClockOn/ClockOff,
    /// EmpOn/EmpOff and On/Off. ClockHours is a double while Hours and BreakHours are floats, and
    /// no member here computes hours from the times.
    /// </summary>
    public class TimeEntryEntity
    {
        public int? Id { get; set; }
        public int? LocationId { get; set; }
        public int? EmployeeId { get; set; }
        public int? ShiftId { get; set; }
        public int? StnId { get; set; }
        public int? TimeOffId { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Not nullable, so a new entity has Status 0 until one is assigned.
        /// </summary>
        public int Status { get; set; }

        public DateTime? ClockOn { get; set; }
        public DateTime? ClockOff { get; set; }

        public double? ClockHours { get; set; }

        public DateTime? EmpOn { get; set; }
        public DateTime? EmpOff { get; set; }

        public DateTime? On { get; set; }
        public DateTime? Off { get; set; }

        public float? Hours { get; set; }

        public int? ProjectTaskId { get; set; }
        public string Activity { get; set; }

        public string Location1 { get; set; }
        public string Location2 { get; set; }

        public bool IsEmployeeAlert { get; set; }

        public string EmployeeNotes { get; set; }

        public string ManagerNotes { get; set; }

        public float? BreakHours { get; set; }

        public string ClockReason { get; set; }

        /// <summary>
        /// Not nullable, so an entry whose coordinates were never set holds 0 for both.
        /// </summary>
        public float Latitude { get; set; }
        public float Longitude { get; set; }
    }

    /// <summary>
    /// Adds the scheduled shift, with its times and time-of-day parts, to an actual entry. It also
    /// adds the issue's id, type, status, minutes, points and message, and two flags saying whether
    /// the issue may be voided or confirmed.
    /// </summary>
    public class TimeEntryIssue : TimeEntryActual
    {
        public int? ScheduleId { get; set; }
        public int? ShiftId { get; set; }
        public DateTime? ShiftOn { get; set; }
        public DateTime? ShiftOff { get; set; }

        public TimeSpan? ShiftOnTimeOnly { get; set; }
        public TimeSpan? ShiftOffTimeOnly { get; set; }

        public int? IssueId { get; set; }
        public decimal? Points { get; set; }
        public string Message { get; set; }
        public int? IssueTypeId { get; set; }
        public string IssueStatus { get; set; }
        public int? IssueMinutes { get; set; }
        public bool CanVoid { get; set; }
        public bool CanConfirm { get; set; }
    }

    public class TimeField
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public int Id { get; set; }
    }

    /// <summary>
    /// Criteria for selecting time data. The constructor creates the three id lists and the UDF
    /// dictionary empty, so callers can add to them without null checks. Single values (BusinessId,
    /// EmployeeId) sit beside list forms, and nothing here reconciles the two.
    /// </summary>
    public class TimeFilter
    {
        public TimeFilter()
        {
            this.BusinessIdList = new List<int>();
            this.EmployeeIdList = new List<int>();
            this.StationIdList = new List<int>();

            // Created with the default string comparer, so UDF keys are matched case-sensitively.
            this.EmployeeUDFs = new Dictionary<string, string>();
        }

        /// <summary>
        /// StartDate and EndDate are not nullable, so a filter built without them holds
        /// DateTime.MinValue for both. Range is a separate string that nothing here turns into
        /// dates.
        /// </summary>
        public string Range { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int? FolderId { get; set; }
        public int? BusinessId { get; set; }
        
        
        public List<int> BusinessIdList { get; set; }
        public int? EmployeeId { get; set; }
        public List<int> EmployeeIdList { get; set; }
        public string CrewName { get; set; }
        public List<int> StationIdList { get; set; }
        public Dictionary<string, string> EmployeeUDFs { get; set; }

    }
    public class TimeHoursData
    {
        public DateTime Date { get; set; }
        public double Regular { get; set; }
        public double OverTime { get; set; }
        public double Premium { get; set; }
        public double Leave { get; set; }
        public double Holiday { get; set; }
        public double Break { get; set; }
        public double UnPaid { get; set; }
        public double RestBreak { get; set; }
        public double Total { get; set; }
        /// <summary>
        /// Computed on each read with DateTime.ToOADate, which returns days since 30 December 1899
        /// as a double, with the time of day as the fraction. For example, noon on 2 January 1900
        /// gives 3.5. A default Date (DateTime.MinValue) gives 0.
        /// </summary>
        public double OADate
        {
            get
            {
                return this.Date.ToOADate();
            }
        }
    }
    /// <summary>
    /// Entries is not created here and is null until assigned, as is Config.
    /// </summary>
    public class TimeList
    {
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        public TimeListConfig Config { get; set; }

        public List<TimesheetEntry> Entries { get; set; }
    }
    /// <summary>
    /// Display switches for time lists. Timesheet and TimeVM inherit them, so both carry these
    /// flags as well as their own.
    /// </summary>
    public class TimeListConfig
    {
        public bool ShowActivity { get; set; }

        public bool DifferentTz { get; set; }
        public bool ShowLocation { get; set; }
        public bool ShowClient { get; set; }

        public bool ShowOverTime { get; set; }
        public bool ShowPremium { get; set; }
        public bool ShowLeave { get; set; }
        public bool ShowHoliday { get; set; }
        public bool ShowUnPaid { get; set; }
        public bool ShowBreak { get; set; }

        public bool ShowTotalBill { get; set; }
        public bool ShowTotalPay { get; set; }

        public bool IsSmallBusinessMode { get; set; }
        public bool CanClockIn { get; set; }
        public bool CanEditTime { get; set; }
    }
    /// <summary>
    /// Clock and time-card rules for a location or group. Minute values and week counts are shorts.
    /// AutoOff settings are plain int codes that this class does not interpret.
    /// </summary>
    public class TimeSettings
    {
        public bool AllowClock { get; set; }
        public bool ClockOnlyWhenScheduled { get; set; }
        public short EarlyBufferMinutes { get; set; }
        public short LateBufferMinutes { get; set; }
        public short RoundToMinute { get; set; }
        public bool ErrorIfEarly { get; set; }
        public bool ErrorIfLate { get; set; }
        public bool ErrorIfNotScheduled { get; set; }

        public int AutoOffType { get; set; }
        public int AutoOffHours { get; set; }
        public int AutoOffError { get; set; }
        public string AutoOffMessage { get; set; }

        public float AutoBreakThreshold { get; set; }
        public float AutoBreakHours { get; set; }

        public bool AllowCard { get; set; }
        public bool CardOnlyWhenScheduled { get; set; }
        public short CardViewWeeksBack { get; set; }
        public short CardViewWeeksForward { get; set; }

        public bool AllowKiosk { get; set; }

        public int? DefaultTaskId { get; set; }
        /// <summary>
        /// Neither list is created here. Both stay null unless assigned, even when a default id or
        /// code is set.
        /// </summary>
        public List<BaseItem> ProjectTasks { get; set; }

        public string DefaultActivityCode { get; set; }
        public List<BaseItem2> Activities { get; set; }

        /// <summary>
        /// Held as one string. This class does not split or validate it.
        /// </summary>
        public string IPAddresses { get; set; }
    }
    /// <summary>
    /// One employee's timesheet for a pay period. Its four lists start empty in the constructor, so
    /// a sheet with no data shows as empty rather than null. Messages and Corrections stay null
    /// until set. Because it inherits TimeListConfig, the same object also carries the list display
    /// flags.
    /// </summary>
    public class Timesheet : TimeListConfig
    {
        public Timesheet()
        {
            this.Approvals = new List<TimesheetSummary>();
            this.Entries = new List<TimesheetEntry>();
            this.Differentials = new List<TimesheetDifferential>();
            this.Employees = new List<BaseItem>();
        }

        public int? EmployeeId { get; set; }
        public string FullName { get; set; }

        /// <summary>
        /// Nullable, so a sheet the employee has not acted on (null) is kept separate from any
        /// status code that has been stored.
        /// </summary>
        public int? EmpApprovalStatus { get; set; }
        public DateTime? EmpApprovalDate { get; set; }

        public bool AllowAdd { get; set; }
        public bool AllowClock { get; set; }
        public bool AllowCalc { get; set; }

        public int? PayPeriodId { get; set; }

        public int? PayGroupId { get; set; } 
        public bool IsComplete { get; set; }

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        
        public List<TimesheetSummary> Approvals { get; set; } 
        public List<TimesheetEntry> Entries { get; set; } 
        public List<TimesheetDifferential> Differentials { get; set; } 
        public List<BaseItem> Employees { get; set; }

        public string Messages { get; set; }

        public CorrectionStatus Corrections { get; set; }
    }
    /// <summary>
    /// Hour totals shared by timesheet rows, summaries and daily calculations. Every total is a
    /// nullable float, so "no value" is kept separate from 0. Nothing here computes Total,
    /// RegularTotal or TotalLessRestBreaks from the other parts; whoever fills the object must set
    /// them.
    /// </summary>
    public class TimesheetBase
    {
        public int LocId { get; set; }
        public string LocName { get; set; }

        public int EmpId { get; set; }

        public int? PaySheetId { get; set; }

        public float? Regular { get; set; }
        public float? OverTime { get; set; }
        public float? Premium { get; set; }
        public float? RegularTotal { get; set; }
        public float? Leave { get; set; }
        public float? Holiday { get; set; }
        
        public float? UnPaid { get; set; }
        public float? Break { get; set; }
        public float? RestBreak { get; set; }

        public float? Total { get; set; }
        public float? TotalLessRestBreaks { get; set; }
    }
    /// <summary>
    /// Adds the calendar date and its week's first date to the base totals, so one instance stands
    /// for one day's calculation.
    /// </summary>
    public class TimesheetCalc : TimesheetBase
    {
        public DateTime FirstDateOfWeek { get; set; }
        public DateTime Date { get; set; }
    }
    /// <summary>
    /// Stand-alone display flags for timesheets. No class shown here inherits from this one.
    /// </summary>
    public class TimesheetConfig
    {
        public bool PhilippineOverTime { get; set; }
        public bool ShowCalcPay { get; set; }
        public bool ShowCalcBill { get; set; }

        public bool ShowTotalPay { get; set; }

        public bool ShowDifferentials { get; set; }

        public bool ShowClockOn { get; set; }
    }
    /// <summary>
    /// Extends a timesheet row with a category name and thirteen differential slots, Diff0 through
    /// Diff12. This class does not define what each slot holds.
    /// </summary>
    public class TimesheetDifferential : TimesheetEntry
    {
        public string CategoryName { get; set; }
        public float? Diff0 { get; set; }
        public float? Diff1 { get; set; }
        public float? Diff2 { get; set; }
        public float? Diff3 { get; set; }
        public float? Diff4 { get; set; }
        public float? Diff5 { get; set; }
        public float? Diff6 { get; set; }
        public float? Diff7 { get; set; }
        public float? Diff8 { get; set; }
        public float? Diff9 { get; set; }
        public float? Diff10 { get; set; }
        public float? Diff11 { get; set; }
        public float? Diff12 { get; set; }
    }
    /// <summary>
    /// One timesheet row. The location, employee and hour totals come from TimesheetBase. The row
    /// adds station, project, task and activity names and codes, approval flags, clock photos,
    /// geolocation distances and an optional list of nested entries.
    /// </summary>
    public class TimesheetEntry : TimesheetBase
    {
        public int Id { get; set; }

        public int? StnId { get; set; }
        public string StnName { get; set; }
        public string EmpName { get; set; }
        public string Crew { get; set; }
        public string EmpExternalId { get; set; }

        public string Notes { get; set; }

        public string Type { get; set; }
        public DateTime? Date { get; set; }

        public DateTime? EmpOn { get; set; }
        public DateTime? EmpOff { get; set; }

        public DateTime? On { get; set; } 
        public DateTime? Off { get; set; }

        public string ProjectName { get; set; }
        public string TaskName { get; set; }
        public string ActivityName { get; set; }
        

        public string ProjectCode { get; set; }
        public string TaskCode { get; set; }
        public string ActivityCode { get; set; }
        

        public float? TotalBill { get; set; }
        public float? TotalPay { get; set; }

        public bool IsAlert { get; set; }

        /// <summary>
        /// These flags are stored as assigned. No code in this class splits a row at midnight or
        /// sets them.
        /// </summary>
        public bool OnSplitAtMidnight { get; set; }
        public bool OffSplitAtMidnight { get; set; }

        public bool IsError { get; set; }
        public bool IsVoid { get; set; }
        public float? ErrorTotal { get; set; }
        public string ClockReason { get; set; }

        public bool IsEmployeeAlert { get; set; }

        public string KeyOn { get; set; }
        public string KeyOff { get; set; }

        public string ImgUrlOn { get; set; }
        public string ImgUrlOff { get; set; }

        public float? PicSimilarityIn { get; set; }
        public float? PicSimilarityOut { get; set; }

        public int? ReportLocId { get; set; }
        public string ReportLocName { get; set; }
        /// <summary>
        /// True only when a reporting location is set and it differs from LocId. For example, with
        /// LocId 5: ReportLocId null gives false, 5 gives false, and 7 gives true.
        /// </summary>
        public bool IsReportLoc
        {
            get
            {
                return (this.ReportLocId != null && this.LocId != this.ReportLocId);
            }
        }
        public string LocExternalId { get; set; }

        public int? ClientId { get; set; }
        public string ClientName { get; set; }

        public string GeoOn { get; set; }
        public string GeoOff { get; set; }

        /// <summary>
        /// Distances are kept separately for location, employee and client, alongside
        /// DistOn/DistOff and the DistOnUsed/DistOffUsed strings. Nothing here chooses among them.
        /// </summary>
        public float? DistOn { get; set; }
        public float? DistOff { get; set; }

        public string DistOnUsed { get; set; }
        public string DistOffUsed { get; set; }


        public float? DistOnLocation { get; set; }
        public float? DistOffLocation { get; set; }

        public float? DistOnEmployee { get; set; }
        public float? DistOffEmployee { get; set; }

        public float? DistOnClient { get; set; }
        public float? DistOffClient { get; set; }

        public IList<ClientStyle> Styles { get; set; }

        /// <summary>
        /// Not created here, so a row with no nested entries has null rather than an empty list.
        /// </summary>
        public IList<TimesheetEntry> Entries { get; set; }

        public int Merged { get; set; }
    }

    /// <summary>
    /// Approval state and entry counts for a timesheet. LocalStatus, ManagerApproval and
    /// EnterpriseStatus are non-nullable int codes that default to 0. The Open, Error, Void and
    /// Valid counts are nullable, so a missing count is kept separate from 0.
    /// </summary>
    public class TimesheetSummary : TimesheetBase
    {
        public int LocalStatus { get; set; } 
        public int ManagerApproval { get; set; }
        public int EnterpriseStatus { get; set; }

        public DateTime? OrgApprovalDate { get; set; }

        public int? Open { get; set; }
        public int? Error { get; set; }
        public int? Void { get; set; }
        public int? Valid { get; set; }

        public IList<ClientStyle> Styles { get; set; }
    }
    /// <summary>
    /// Nothing here checks that End is on or after Start.
    /// </summary>
    public class TimeSlot
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }
    /// <summary>
    /// Section switches for the time pages, added to the inherited list flags. Its ShowOvertime is
    /// a separate property from the inherited ShowOverTime; the two differ only in case, so setting
    /// one does not change the other.
    /// </summary>
    public class TimeVM : TimeListConfig
    {
        public bool ShowAbsentOn { get; set; }

        public bool ShowActuals { get; set; }
        public bool ShowIssues { get; set; }
        public bool ShowPhotos { get; set; }
        public bool ShowHeadCounts { get; set; }
        public bool ShowVariance { get; set; }
        public bool ShowExceptions { get; set; }
        public bool ShowOvertime { get; set; }
        public bool ShowTotals { get; set; }

        public bool ShowAttendance { get; set; }

        /// <summary>
        /// Computed on each read: true when any of the seven ShowConfig flags below is set, and
        /// false only when all are false. A new configuration flag hides nothing until it is also
        /// added to this expression.
        /// </summary>
        public bool ShowConfig
        {
            get
            {
                return ShowConfigActivities ||
                ShowConfigClocks ||
                ShowConfigPayPeriod ||
                ShowConfigPayRollExport ||
                ShowConfigPayRates ||
                ShowConfigProjectTask ||
                ShowConfigPayGroups;
            }
        }

        public bool ShowConfigPayPeriod { get; set; }
        public bool ShowConfigPayGroups { get; set; }
        public bool ShowConfigPayRollExport { get; set; }
        public bool ShowConfigProjectTask { get; set; }
        public bool ShowConfigActivities { get; set; }
        public bool ShowConfigPayRates { get; set; }
        public bool ShowConfigClocks { get; set; }
    }
    /// <summary>
    /// One schedule-versus-actual row for an employee at a location. Schedule, Actual and
    /// Difference are all stored values, and Difference is not computed here from the other two, so
    /// whoever fills the row must supply it.
    /// </summary>
    public class Variance 
    {
        public int? LocId { get; set; }
        public string LocName { get; set; }

        public int? EmpId { get; set; }
        public string EmpName { get; set; }
        public string EmpExternalId { get; set; }

        public string EmpUDF1 { get; set; }
        public string EmpUDF2 { get; set; }
        public string EmpUDF3 { get; set; }
        public string EmpUDF4 { get; set; }
        public string EmpUDF5 { get; set; }
        public string EmpUDF6 { get; set; }
        public string EmpUDF7 { get; set; }
        public string EmpUDF8 { get; set; }
        public string EmpUDF9 { get; set; }
        public string EmpUDF10 { get; set; }

        public double Schedule { get; set; }
        public double Actual { get; set; }
        public double Difference { get; set; }

        public IList<ClientStyle> Styles { get; set; }
    }
}
