/*
 * Holds the shared enumerations and string constants used for leave, manager home pages, object
 * kinds, policy properties, purpose codes, settings, surveys, swaps, instances and tour ranking.
 * Most enum members carry an explicit number, and a cast to or from int goes by that number rather
 * than by the name, so changing a value remaps any int kept elsewhere. Several enums declare alias
 * names that share a value with another member. Some members are marked Obsolete, which makes the
 * compiler warn on use but keeps the number.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    /// <summary>
    /// Clear is the zero value, so an unset LeaveShiftAction field reads as Clear rather than
    /// Unknown, which sits apart at 99.
    /// </summary>
    public enum LeaveShiftAction
    {
        Clear = 0,
        Inactivate = 1,
        Delete = 2,
        Ignore = 3,
        Unknown = 99
    }

    /// <summary>
    /// The first five members take the implicit values 0 to 4 in declaration order, so inserting a
    /// member above Deleted would shift every later value; CancelRequested is pinned at 10 and is
    /// unaffected.
    /// </summary>
    public enum LeaveStatusType
    {
        Granted,
        Requested,
        Denied,
        Cancelled,
        Deleted,

        CancelRequested = 10
    }

    /// <summary>
    /// Built-in pages sit at multiples of ten with their sub-pages one to three above, e.g. Events
    /// = 40 and EventsAvailable = 43.
    /// </summary>
    public enum ManagerHomePageType
    {
        Home = 0,
        Schedules = 10,
        SchedulesDay = 11,
        Time = 20,
        TimeAbsentOn = 21,
        Leave = 30,
        Events = 40,
        EventsUnassigned = 41,
        EventsShiftAssign = 42,
        EventsAvailable = 43,
        Reports = 50,
        Invoices = 60,

        /// <summary>
        /// Add-in pages follow 1000 plus ten times the add-in number plus the page number, e.g.
        /// AddIn2Page3 = 1000 + 20 + 3 = 1023, and the bare AddInN entry is page zero.
        /// </summary>
        AddIn1 = 1010,
        AddIn1Page1 = 1011,
        AddIn1Page2 = 1012,
        AddIn1Page3 = 1013,
        AddIn1Page4 = 1014,
        AddIn1Page5 = 1015,
        AddIn2 = 1020,
        AddIn2Page1 = 1021,
        AddIn2Page2 = 1022,
        AddIn2Page3 = 1023,
        AddIn2Page4 = 1024,
        AddIn2Page5 = 1025,
        AddIn3 = 1030,
        AddIn3Page1 = 1031,
        AddIn3Page2 = 1032,
        AddIn3Page3 = 1033,
        AddIn3Page4 = 1034,
        AddIn3Page5 = 1035
    }

    /// <summary>
    /// Numbering starts at 1, so default(ObjectAssignmentType), the zero value, matches no named
    /// member.
    /// </summary>
    [Serializable]
    public enum ObjectAssignmentType
    {
        Assigned = 1,
        Created = 2,
        Deployed = 3,
        DeployedTo = 4,
    }


    /// <summary>
    /// Values are not declared in numeric order and leave gaps, so code must go by the number, not
    /// the position; TourSetItem at 101 and S3Object at 201 stand well apart from the rest.
    /// </summary>
    [Serializable]
    public enum ObjectType
    {
        Unknown = 0,
        Employee = 1,
        OrgStation = 2,
        Shift = 3,
        User = 4,
        Admin = 5,
        Station = 6,
        Account = 7,
        Asset = 8,
        LaborPool = 9,
        EventPattern = 10,
        Time = 11,
        Client = 12,
        OrgEmployee = 13,
        TimeExtension = 14,
        OrgUser = 15,
        WorkItem = 16,
        ShiftArchive = 17,
        ShiftTemplate = 18,
        Org = 19,
        TimeProject = 20,
        TimeTask = 21,
        TimeActivity = 22,
        TimeException = 30,
        ObjectValue = 31, // alias of obj_value (moved from 401 input type)
        EmpPolicy = 25,
        ShiftDiffComponent = 26,
        HolidayComponent = 27,
        PayPeriodAdjustment = 28,
        PayPeriodAdjustmentAfter = 29,
        LeaveType = 30,
        LeaveEntry = 33,
        LeaveComponent = 35,
        TourSetItem = 101,
        S3Object = 201
    }

    /// <summary>
    /// Each group opens with a round value named for the group and lists its detail members just
    /// above it, e.g. Leave = 700 followed by LeaveDiffs = 701 through LeaveUseLocation = 707.
    /// </summary>
    public enum PolicyProperty
    {
        EmpPortalPrivileges = 100,
        EmpPortalViewAllContactInfo = 101,
        EmpPortalViewAllEmployeeDayOff = 102,
        EmpPortalEditContactInfo = 103,
        EmpPortalEditSchParam = 104,
        EmpPortalEditAvail = 105,
        EmpPortalEditAltAvail = 106,
        EmpPortalEditRequestDayOff = 107,
        EmpPortalEmpShiftApproval = 108,
        EmpPortalViewFullSchedule = 109,
        EmpLeaveRequireNote = 151,
        /// <summary>
        /// The graded attendance thresholds are numbered by kind: late in at 201-203, early in at
        /// 205-207, late out at 210-212 and early out at 215-217, with the ungraded forms at
        /// 251-254.
        /// </summary>
        Attendance = 200,
        AttendanceLateIn1 = 201,
        AttendanceLateIn2 = 202,
        AttendanceLateIn3 = 203,
        AttendanceEarlyIn1 = 205,
        AttendanceEarlyIn2 = 206,
        AttendanceEarlyIn3 = 207,
        AttendanceLateOut1 = 210,
        AttendanceLateOut2 = 211,
        AttendanceLateOut3 = 212,
        AttendanceEarlyOut1 = 215,
        AttendanceEarlyOut2 = 216,
        AttendanceEarlyOut3 = 217,
        AttendanceAbsent = 220,
        AttendanceNotScheduled = 221,
        AttendanceBreakInLate = 231,
        AttendanceBreakInEarly = 232,
        AttendanceBreakOutLate = 233,
        AttendanceBreakOutEarly = 234,
        AttendanceBreakShort = 235,
        AttendanceBreakLong = 237,
        AttendanceBreakCount = 239,
        AttendanceIgnoreLocation = 240,
        AttendanceLateIn = 251,
        AttendanceEarlyIn = 252,
        AttendanceLateOut = 253,
        AttendanceEarlyOut = 254,
        AttendanceMatchLogic = 260,
        /// <summary>
        /// Declaration order differs from value order here, e.g. TimeSettingsUseLocal = 330 comes
        /// before TimeClock = 301, so sorting by value, as Enum.GetValues does, regroups these
        /// members.
        /// </summary>
        TimeSettings = 300,
        TimeSettingsUseLocal = 330,
        TimeClock = 301,
        TimeClockKiosk = 317,
        TimeCard = 302,
        TimeCardWeeksBack = 303,
        TimeCardWeeksForward = 304,
        TimeAllowClock = 305,
        TimeClockRounding = 308,
        TimeClockEarlyBuffer = 310,
        TimeMaxHoursPerDay = 311,
        TimeAddBreak = 312,
        TimeClockLateBuffer = 313,
        TimeClockMarkErrorEarly = 314,
        TimeClockMarkErrorLate = 315,
        TimeClockMarkErrorNoSchedule = 316,
        TimeAllowCard = 320,
        TimeElapsedCard = 340,
        TimeExceptionConflict = 350,
        TimeExceptionAutoClockOff = 351,
        TimeProjectTaskAssign = 390,
        TimeProjectTaskDeployed = 391,
        TimeProjectTaskDefault = 392,
        TimeProjectTaskByLocation = 397,
        TimeProjectTaskExcludeOT = 399,
        TimeActivityDeployed = 393,
        TimeActivityDefault = 394,
        TimeActivityRequired = 395,
        TimeActivityByLocation = 396,
        TimeStationMappingSetting = 398,
        /// <summary>
        /// The day, week and consecutive rules come in pairs whose premium value is one above the
        /// max value, e.g. OvertimeDayMaxHours = 410 and OvertimeDayPremiumHours = 411.
        /// </summary>
        Overtime = 400,
        OvertimeRuleType = 401,
        OvertimeFLSAExemptNevadaStartOfDay = 405,
        OvertimeDayMaxHours = 410,
        OvertimeDayPremiumHours = 411,
        OvertimeWeekMaxHours = 415,
        OvertimeWeekPremiumHours = 416,
        OvertimeConsecMaxDays = 420,
        OvertimeConsecDayMaxHours = 421,
        OvertimeConsecDayPremiumHours = 422,
        OvertimeConsecWeekMaxHours = 425,
        OvertimeConsecWeekPremiumHours = 426,
        OvertimeUseNevadaStartOfDay = 428,
        OvertimeBreakPlacement = 430,
        OvertimeState = 431,
        BreakRest = 450,
        BreakRestType = 451,
        BreakRestManualConfig = 452,
        BreakRestOvertime = 453,
        BreakRestSumByDay = 454,
        BreakRestExcludeWithExistingBreak = 455,
        HolidayCalendar = 470,
        HolidayCalendarId = 471,
        HolidayCalendarProjectTask = 472,
        HolidayCalendarActivity = 473,
        HolidayCalendarHours = 474,
        HolidayCalendarUseLocation = 475,
        HolidayCalendarType = 480,
        HolidayCalendarMarkTypeAsHoliday = 481,
        EmpTimeEdit = 500,
        EmpTimeEditAllowSplit = 501,
        EmpTimeEditClockTime = 502,
        EmpTimeEditClockPTA = 503,
        EmpTimeEditCard = 504,
        EmpTimeLeaveTime = 505,
        EmpTimeLeavePTA = 506,
        EmpTimeAllowError = 507,
        EmpTimeAllowVoid = 508,
        EmpTimeAllowClearError = 509,
        EmpTimeEnforceNote = 510,
        EmpTimeEnforceNoteEarlyIn = 511,
        EmpTimeEnforceNoteLateIn = 512,
        EmpTimeEnforceNoteEarlyOut = 513,
        EmpTimeEnforceNoteLateOut = 514,
        EmpTimeEditLocation = 515,
        EmpTimeReasonCode = 516,
        EmpTimeEnforceNoteClockLength = 517,
        ShiftDiff = 600,
        ShiftDiffHolidayCalendar = 601,
        ShiftDiffUseLocation = 604,
        ShiftDiffOverTimeDefault = 606,
        ShiftDiffLimitDays = 610,
        ShiftDiffLimitStart = 611,
        ShiftDiffLimitEnd = 612,
        ShiftDiffLimitType = 613,
        ShiftDiffLimitDefaultType = 615,
        ShiftDiffHoliday = 616,
        ShiftDiffDateDay = 620,
        ShiftDiffDateMonth = 621,
        ShiftDiffDateType = 622,
        ShiftBasedOverTime = 650,
        ShiftBasedOverTimeLimitDays = 651,
        ShiftBasedOverTimeLimitShiftCountWeek = 653,
        ShiftBasedOverTimeLimitShiftBuffer = 654,
        ShiftBasedOverTimeLimitShiftCountDay = 655,
        ShiftBasedOverTimeLimitDailyOT = 656,
        ShiftBasedOverTimeLimitDailyPremium = 657,
        ShiftBasedOverTimeLimitWeeklyOT = 658,
        ShiftBasedOverTimeLimitWeeklyPremium = 659,
        Leave = 700,
        LeaveDiffs = 701,
        LeaveCanRequest = 702,
        LeaveCanCancel = 703,
        LeaveRequestTypes = 704,
        LeaveLimitManager = 705,
        LeaveManagerLeaveTypes = 706,
        LeaveUseLocation = 707,
        TimeRound = 800,
        TimeRoundInGraceStart = 801,
        TimeRoundInGraceEnd = 802,
        TimeRoundOutGraceStart = 803,
        TimeRoundOutGraceEnd = 804,
        TimeRoundInRound = 805,
        TimeRoundOutRound = 806,
        TimeRoundTransferRound = 807,
        PayGroup = 1100,
        PayGroupId = 1101,
        FacialAuth = 1200,
        FacialAuthMode = 1201,
        FacialAuthPercent = 1202,
        FacialAuthDetectConfidence = 1203,
        FacialAuthLogFailures = 1204,
        FacialAuthAllowEmpReporting = 1205,
        PartialBreaks = 1300,
        PartialBreaksMulti = 1301,
        PartialBreaksConfig = 1302,
        TalrorenOvertime = 2000,
        TalrorenOvertimeSickCodes = 2002,
        TalrorenOvertimeDoubleDayCode = 2004,
        TalrorenOvertimeDuplicateCodes = 2005,
        TalrorenOvertimeStartOfDay = 2010
    }

    /// <summary>
    /// Each code is held as a plain string, and most strings equal their constant name, so the
    /// literal text, not the identifier, is what must stay unchanged when a constant is renamed.
    /// </summary>
    public static class PurposeCodes
    {
        public const string QuarenexCalloutStatus = "QuarenexCalloutStatus";
        public const string Shadow = "Shadow";
        public const string ReverseShadow = "ReverseShadow";
        public const string SwapBoard = "SwapBoard";
        public const string MedEmpLines = "MedEmpLines";
        public const string MedEmpQA = "MedEmpQA";
        public const string ForecastStandard = "ForecastStandard";
        public const string QrClockCode = "QrClockCode";
        public const string PolicyAssignment = "PolicyAssignment";
        /// <summary>
        /// These three use Loc in their names but Location in their strings, e.g.
        /// ShiftDiffLocAssignment holds "ShiftDiffLocationAssignment".
        /// </summary>
        public const string ShiftDiffLocAssignment = "ShiftDiffLocationAssignment";
        public const string CalendarLocAssignment = "CalendarLocationAssignment";
        public const string LeaveLocAssignment = "LeaveLocationAssignment";
        public const string S3Object = "S3Object";

        public const string TimeClockAccess = "TimeClockAccess";
        public const string TimeCardAccess = "TimeCardAccess";

        public const string KeyValue = "KeyValue";

        public const string UGETerminalPremiumPayLocation = "UGETerminalPremiumPayLocation";
    }

    /// <summary>
    /// Obsolete members keep their numbers, so the compiler warns on a by-name use while a cast
    /// from int still yields them; members commented Removed carry no attribute and compile without
    /// warning.
    /// </summary>
    public enum Setting
    {
        // 1-19
        [Obsolete]
        TaskManagement = 1,
        LeaveManagement = 2,
        EnterpriseSkills = 3,
        [Obsolete]
        AppointmentManagement = 4,
        /// <summary>
        /// PasswordHashMethod is the only negative value and mirrors PasswordManagement = 5 as -5,
        /// so the two remain distinct ints.
        /// </summary>
        [Obsolete]
        PasswordHashMethod = -5,
        PasswordManagement = 5,
        PasswordExpiryDays = 6,
        PasswordNoRepeat = 7,
        PasswordIsComplex = 8,
        [Obsolete]
        ScheduleProcessManagement = 9, // Removed
        [Obsolete]
        Auditing = 10,
        Collaboration = 11, // Removed
        Credentials = 12,
        Forecasting = 13,
        TimeAttendance = 14,
        TourBidding = 15,
        ClientManagement = 16,
        DirectedSwap = 17,
        DateFormat = 18,
        TimeFormat = 19,
        // 20-29
        LimitAvailabilityToBusinessHours = 20, // Removed
        DoNotShowOpenShiftsOnSwapBoard = 21,
        RouteManagement = 22,
        [Obsolete] //replaced by Scripting Object
        Scripting = 23,
        DeleteLocation = 25,
        [Obsolete]
        PositionManagement = 27,
        [Obsolete]
        LaborStandard = 28,
        [Obsolete]
        ProjectManagement = 29,
        EnforceRoleSecurity = 30,
        Policies = 31,
        [Obsolete]
        EnforceSmallBusinessRole = 35,
        [Obsolete]
        StationGroups = 36,
        CustomBidding = 37, // Removed
        LeaveBidding = 38,
        // 40-49
        Schedule = 40,
        EnterpriseSchedule = 50,
        EnterpriseShiftsDelete = 51,
        // 52-59
        Recruiting = 52,
        /// <summary>
        /// Swapboard-named settings are spread over 54, 55, 61 and 2150-2156 rather than sitting in
        /// one range.
        /// </summary>
        SwapboardViewCount = 54,
        SwapboardResetMinutes = 55,
        GlobalSwap = 56,
        GlobalSwapAll = 57,
        GlobalHideIfEnterpriseEmpty = 58,
        SwapboardCacheExpiry = 61,
        // 60-69
        CustomAutofills = 65,
        StaffingModels = 66,
        ClockToOnlyDefaultLocation = 70,
        Culture = 71,
        DictionaryId = 72,
        // 90-99
        AccountInformation = 90,
        AccountEmployeePriveleges = 91,
        AccountShiftSwappingRules = 92,
        AccountTimeSettings = 93,
        AccountTimeAndAttendanceDefaults = 94,
        AccountIPAddresses = 95,
        AccountScheduleSettings = 96,
        AccountBreakSettings = 97,
        AccountWeekdaySettings = 98,
        AccountGUID = 99,
        //101
        FirstWeekday = 101,
        // 103-199
        KioskMessages = 103,
        // 200-9999
        CPackEmployeeShareWithEmployees = 201,
        CPackEmployeeShareWithUsers = 202,
        // 300 - 399
        TextMessaging = 300, // Removed
        TextOptIn = 301,
        // 400-404
        Invoicing = 400,
        // 500-599
        EmployeeNonUniqueUserName = 500,
        // 600-699
        PolicyTimeOverTime = 601,
        PolicyTimeRestBreak = 602,
        PolicyTimeAttendance = 603,
        PolicyTimeShiftDiff = 604,
        PolicyTimePayrollCorrections = 605,
        PolicyTimeClockRounding = 606,
        PolicyTimeMultiPayPeriod = 607,
        TimeReportingLocation = 650,
        TimeWithClient = 651,
        TimeQrClock = 652,
        TimePhotos = 653,
        TimeField = 670,
        TimeField2 = 671,
        TimeGeoLocation = 679,
        TimeGeoViewer = 680,
        // 1000-1099
        CustomClockPage = 1001,
        CustomEmployeeStartPage = 1002,
        CustomExtAuthEmployeeStartPage = 1003,
        // 1100 - 1199
        KioskBadgeField = 1100,
        KioskPinField = 1101,
        AccountKiosk = 1102,
        ForecastType = 1301,
        AutoClockOffType = 1500,
        AutoClockOffHours = 1501,
        AutoClockOffError = 1502,
        AutoClockOffMessage = 1503,
        ClockMessage = 1504,
        // 15xx employee approval setting
        TimeEmployeeApprovals = 1520,
        PayPeriodEndSwitchPunches = 1530,
        TimeReviewEnforcement = 1540,
        HardwareClocks = 1550,
        AutoTimeSheetCreation = 1560,
        PayPeriodArchiveMonths = 1570,
        PayPeriodArchiveLastRun = 1571,
        TimeAttendanceLastRun = 1580,
        TimeAttendanceLastStart = 1581,
        /// <summary>
        /// The three schedule-range members at 1600-1602 are obsolete, while the active
        /// schedule-range limits live at 2000-2002.
        /// </summary>
        [Obsolete]
        ScheduleRangeType = 1600,
        [Obsolete]
        ScheduleRangeStart = 1601,
        [Obsolete]
        ScheduleRangeDuration = 1602,
        StartOfDay = 1610,
        ScheduleRangeMaxHours = 2000,
        ScheduleRangeMaxDays = 2001,
        ScheduleRangeMaxShifts = 2002,
        EmployeePlans = 2003,
        EmployeePlanAvailability = 2004,
        // 2050-2099
        ShiftTrading = 2050, // Removed
        ShiftTradingNotes = 2051, // Removed
        SwapSplit = 2060, // Removed
        SwapSplitMinDuration = 2061, // Removed
        SwapZeroHeadsStationIds = 2062, // Removed
        SwapNoHoursStationIds = 2063, // Removed
        // 2100-2299
        EmployeePortal = 2100, // Removed
        ShowScheduleOnCalendar = 2101,
        ShowTimeOnCalendar = 2102,
        ShowAvailabilityOnCalendar = 2103,
        ShowDaysOffOnCalendar = 2104,
        ShowEventsOnCalendar = 2105,
        ShowTasksOnCalendar = 2106,
        ShowAppointmentsOnCalendar = 2107,
        ShowSwapCountOnCalendar = 2108,
        CalendarView = 2109,
        ShowCalendarFullTime = 2110,
        CalendarStartTime = 2111,
        CalendarEndTime = 2112,

        ShowBreaks = 2113,
        SwapboardBusinessId = 2150,
        SwapboardStationId = 2151,
        SwapboardStatus = 2152,
        SwapboardStartTime = 2153,
        SwapboardEndTime = 2154,
        SwapboardMinDuration = 2155,
        SwapboardMaxDuration = 2156,
        EmployeePortalHomePage = 2160,
        EmployeeStationId = 2161,
        EmployeeClientId = 2162,
        LeaveWizardHelp = 2170,
        EmpAllowUnassign = 2180,
        EmpUnassignBuffer = 2181,
        TimeHoursPrecision = 2200,
        EnterpriseShiftNote = 2201,
        LeaveAutoApprove = 2300,
        LeaveShiftAction = 2301,
        LeaveEnforceLimits = 2302,
        LeaveShowQuotas = 2303,
        LeaveDefaultMinutes = 2350,

        // 2500-2599 - event managenent - 25xx to be used for 25YYY
        EventManagement = 2500,
        EventAsTask = 2501,
        EventAsShift = 2502,
        EventDispatchEmployeeField = 2503,
        EventCreateEmployeeField = 2504,
        EventEditingByClient = 2505,
        // event managenent - 26xx to be used for 26YYY
        MemberManagement = 2600,

        // 30xx
        PublicPagesLocation = 3000,
        PublicPagesEmployee = 3001,
        // Recruiting
        RecruitingSSL = 3100,
        RecruitingPublicView = 3101,
        RecruitingAvail = 3110,
        RecruitingAppEdit = 3111,
        RecruitingDocuments = 3112,
        AddInsFile = 4000,
        EventExtraData = 4001,
        // 6709
        GeoLocation = 6709,
        // Customizations >50000
        [Obsolete]
        IntegratedWithMitedex = 55000,
        SabreIntegrationLeaveAwardMode = 60000,
        QuarenexCalloutLockdown = 100001,
        [Obsolete]
        RiversideMaxShiftPayPeriod = 1010001,
        [Obsolete]
        TalrorenUnionRules = 100101
    }

    /// <summary>
    /// As a Flags enum each status is one bit, grouped by party: employee at 1 and 2, client at 32
    /// and 64, organisation at 1024 to 4096, so several combine, e.g. EmpApproved | OrgApproved =
    /// 1025.
    /// </summary>
    [Flags]
    public enum SurveyApprovalStatus
    {
        /// <summary>
        /// None is zero, so value.HasFlag(None) is true for every value; test for None with
        /// equality instead.
        /// </summary>
        None = 0,
        EmpApproved = 1,
        EmpCorrected = 2,
        ClientApproved = 32,
        ClientDeclined = 64,
        OrgApproved = 1024,
        OrgDeclined = 2048,
        OrgApprovedFinal = 4096,
        /// <summary>
        /// 32&lt;&lt;10 is 32 × 1024 = 32768, a single bit higher than any other member, so Void
        /// can be set alongside any approval state.
        /// </summary>
        Void = 32<<10
    }

    /// <summary>
    /// Description attributes supply display text that differs from some names, e.g. Submitted
    /// shows as New Application and Saved as Saved Only. Saved = -1 sorts before Submitted = 0, and
    /// the closing outcomes sit at 100-102.
    /// </summary>
    public enum SurveyStatus
    {
        [System.ComponentModel.Description("Saved Only")]
        Saved = -1,
        [System.ComponentModel.Description("New Application")]
        Submitted = 0,
        [System.ComponentModel.Description("Reviewing")]
        Reviewing = 1,
        [System.ComponentModel.Description("Interviewing")]
        Interviewing = 2,
        [System.ComponentModel.Description("Hold")]
        Hold = 100,
        [System.ComponentModel.Description("Hired")]
        Hired = 101,
        [System.ComponentModel.Description("Rejected")]
        Rejected = 102
    }

    /// <summary>
    /// No member is zero, so default(SurveyStatusType) is unnamed.
    /// </summary>
    public enum SurveyStatusType
    {
        Applicant = 1,
        Approval = 2
    }

    /// <summary>
    /// Values are spaced by family, with forms at 10-13, members at 20-21 and invoices at 2000 and
    /// 2001, so a value's range shows which family it belongs to.
    /// </summary>
    public enum SurveyType
    {
        CPackSurvey = 0,
        ApplicantForm = 10,
        ApplicationSurvey = 11,
        JobPostingSurvey = 12,
        ApplicationOther = 13, // treated as extended ApplicationSurvey
        MemberForm = 20,
        MemberSurvey = 21,
        PositionDefinition = 30,
        StaffTarget = 50,
        UserSurvey = 100,
        SupportTicket = 200,
        [Obsolete]
        Form = 1001, // Moved to EmpInvoice
        EmployeeInvoice = 2000,
        EmployeeClientInvoice = 2001
    }

    /// <summary>
    /// The first three members take the implicit values 0, 1 and 2, and the later ones are pinned
    /// at 10, 20 and 30.
    /// </summary>
    public enum SwapActionType // index of ActionType in web.config...
    {
        Swap,
        SwapOrTrade,
        TradeOnly,
        Reclaim = 10,
        Claim = 20,
        Bid = 30,

        // The names the app's swap windows use for the same actions.
        Drop = Swap,
        Either = SwapOrTrade,
        Trade = TradeOnly,
        Take = Claim,
        Both = SwapOrTrade,
        Menu = Reclaim
    }

    /// <summary>
    /// Every state except NotSwapping is negative, and the values band by tens: 0 to -3 for swaps,
    /// -10 to -12 for trade only, -20 and -22 for both, and -31 for offers. The directed forms end
    /// in 2, at -2, -12 and -22.
    /// </summary>
    public enum SwapTypes
    {
        NotSwapping = 0,
        SwappingOrAwaitingApproval = -1,
        DirectedSwap = -2,
        DirectedAwaitingApproval = -3,

        TradeOnly = -10,
        TradeOnlyAwaitingApproval = -11,
        TradeOnlyDirected = -12,

        BothSwapAndTrade = -20,
        BothSwapAndTradeDirected = -22,
        OfferAwaitingApproval = -31,

        /// <summary>
        /// SwappingGlobal sits apart at -100, clear of the other bands.
        /// </summary>
        SwappingGlobal = -100
    }


    /// <summary>
    /// MultiTenant is the zero value, so an unset instance reads as MultiTenant; obsolete members
    /// keep their numbers, so every value from 0 to 12 stays taken.
    /// </summary>
    public enum TeamWorkInstance
    {
        MultiTenant = 0,
        Enterprise = 1,
        [Obsolete]
        Zensavan = 2,
        Quarenex = 3,
        [Obsolete]
        Riverside = 4,
        NORRADEX = 5,
        [Obsolete]
        Zalvalin = 6,
        [Obsolete]
        Belteno = 7,
        [Obsolete]
        Seltavik = 8,
        Mitedex = 9,
        Queue = 10,
        [Obsolete]
        Sabre = 11,
        UGE = 12
    }

    /// <summary>
    /// Members take the implicit values 0 to 5 in declaration order, with None as zero and the
    /// default, so inserting a field anywhere but the end renumbers the ones after it.
    /// </summary>
    public enum TourEmployeeRankingField
    {
        None,
        HireDate,
        BirthDate,
        EmployeeRank,
        SeniorityDate,
        EmployeeAgreementDate
    }
}
