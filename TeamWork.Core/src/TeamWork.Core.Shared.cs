using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;

namespace TeamWork.Core
{
	/// <summary>
	/// None is 0, so an unset or default value means no method is chosen.
	/// </summary>
	public enum TourLeaveHoursCalculation
	{
		/// <summary>None</summary>
		None = 0,
		/// <summary>Eight Hours Per Day</summary>
		EightHoursPerDay = 1,
		/// <summary>Eight Hours Per Weekday</summary>
		EightHoursPerWeekday = 2,
		/// <summary>Scheduled Hours</summary>
		ScheduledHours = 3,
		/// <summary>Bid Hours</summary>
		BidHours = 4,
		/// <summary>Override</summary>
		Override = 5,
		/// <summary>Pattern Hours</summary>
		PatternHours = 6,
	}

	/// <summary>
	/// Keys are grouped into numeric bands with gaps: 1–4 edit permissions, 50–55 bidding modes,
	/// 56–60 vacation, 70–72 display columns, 99–107 ranking, 200–203 coverage, 220–235 assignment,
	/// 300–345 ranges and limits, 400 round, 500–503 quotas, 600 overlap. Put a new key inside the
	/// band it belongs to.
	/// </summary>
	public enum TourSetSettingKey
	{
		/// <summary>Allow Rank Edit</summary>
		AllowRankEdit = 1,
		/// <summary>Allow Bidding Edit</summary>
		AllowBidEdit = 2,
		/// <summary>Allow Manual Assign</summary>
		AllowManualAssign = 3,
		/// <summary>Allow Clear Assign</summary>
		AllowClearAssign = 4,

		/// <summary>Allow Simulation Bidding</summary>
		AllowSimulation = 50,
		/// <summary>Allow Buddy Bidding</summary>
		AllowBuddyBidding = 51,
		/// <summary>Allow Proxy Bidding</summary>
		AllowProxyBidding = 52,
		/// <summary>Allow Shadow Bidding (unlimited rollback bidding time account)</summary>
		AllowShadowBidding = 53,
		/// <summary>Allow Manager Bidding (management time approval account)</summary>
		AllowManagerBidding = 54,
		/// <summary>Allow Self Assign (single button management taking the week)</summary>
		AllowSelfAssign = 55,

		/// <summary>Vacation items should always be week-long</summary>
		VacationWeeksOnly = 56,
		/// <summary>Vacation select whole round</summary>
		VacationSelectRound = 57,
		/// <summary>Hide vacation item open capacity</summary>
		VacationHideCapacity = 58,
		/// <summary>Hide vacation item remaining availability</summary>
		VacationHideRemaining = 59,
		/// <summary>Vacation can only be selected from the item dates list</summary>
		DateListOnly = 60,

		/// <summary>Show employee item ranks as a column</summary>
		EmpItemRanks = 70,
		/// <summary>Show employee item alternates as a column</summary>
		EmpItemAlternates = 71,
		/// <summary>Show employee item rank values as a column</summary>
		EmpItemValues = 72,

		/// <summary>Ranking Method</summary>
		RankingMethod = 99,
		/// <summary>Level 1 Ranking Field</summary>
		Level1RankingField = 100,
		/// <summary>Level 1 Ranking Order</summary>
		Level1RankingOrder = 101,
		/// <summary>Level 2 Ranking Field</summary>
		Level2RankingField = 102,
		/// <summary>Level 2 Ranking Order</summary>
		Level2RankingOrder = 103,
		/// <summary>Level 3 Ranking Field</summary>
		Level3RankingField = 104,
		/// <summary>Level 3 Ranking Order</summary>
		Level3RankingOrder = 105,
		/// <summary>Level 4 Ranking Field</summary>
		Level4RankingField = 106,
		/// <summary>Level 4 Ranking Order</summary>
		Level4RankingOrder = 107,

		/// <summary>Use Employee Qualifications</summary>
		RequireCredentials = 200,
		/// <summary>Force Qualification Coverage</summary>
		ForceCredentialCoverage = 201,
		/// <summary>Force Management Bid Coverage</summary>
		ForceManagerBidCoverage = 202,
		/// <summary>Use Employee Skills</summary>
		RequireSkills = 203,

		/// <summary>Item Assignment Mode</summary>
		AssignmentMode = 220,

		/// <summary>Timer Step Size</summary>
		TimerStepSize = 221,
		/// <summary>Timer Employee Count</summary>
		TimerEmployeeCount = 222,

		/// <summary>Assign per Employee</summary>
		CustomForEach = 230,
		/// <summary>Award Employees Max</summary>
		CustomEmpAwardsMax = 231,
		/// <summary>Award Items Max</summary>
		CustomItemAwardsMax = 232,
		/// <summary>Award Duplicates Max</summary>
		CustomDuplicateAwardsMax = 233,
		/// <summary>Step-wise Ranking Start</summary>
		CustomStepwise1 = 234,
		/// <summary>Step-wise Ranking End</summary>
		CustomStepwise2 = 235,

		/// <summary>Range Unit</summary>
		RangeUnit = 300,
		/// <summary>Range Minimum</summary>
		RangeMin = 301,
		/// <summary>Range Maximum</summary>
		RangeMax = 302,

		/// <summary>Minimum No. of Days Required</summary>
		ChoiceDaysMin = 330,
		/// <summary>Maximum No. of Days Allowed</summary>
		ChoiceDaysMax = 331,
		/// <summary>Minimum No. of Weeks Required</summary>
		ChoiceWeeksMin = 332,
		/// <summary>Maximum No. of Weeks Allowed</summary>
		ChoiceWeeksMax = 333,
		/// <summary>Minimum No. of Hours Required</summary>
		ChoiceHoursMin = 334,
		/// <summary>Maximum No. of Hours Allowed</summary>
		ChoiceHoursMax = 335,
		/// <summary>Minimum Combined No. of Days Or Weeks Required</summary>
		ChoiceUnitsMin = 336,
		/// <summary>Maximum Combined No. of Days Or Weeks Allowed</summary>
		ChoiceUnitsMax = 337,

		/// <summary>Max Days Taken</summary>
		GrantedDaysMax = 338,
		/// <summary>Max Days Taken Percent</summary>
		GrantedDaysMaxPercent = 339,
		/// <summary>Max Weeks Taken</summary>
		GrantedWeeksMax = 340,
		/// <summary>Max Weeks Taken Percent</summary>
		GrantedWeeksMaxPercent = 341,
		/// <summary>Max Hours Taken</summary>
		GrantedHoursMax = 342,
		/// <summary>Max Hours Taken Percent</summary>
		GrantedHoursMaxPercent = 343,

		/// <summary>Max Choices Granted</summary>
		GrantedChoicesMax = 344,

		/// <summary>Backfill Minimum Gap Days</summary>
		BackfillMinGap = 345,
		
		/// <summary>Current Round</summary>
		CurrentRoundId = 400,

		/// <summary>Bid Hours Source for item assignment</summary>
		BidHoursSource = 500,
		/// <summary>Enforce Hours Quota</summary>
		EnforceHoursQuota = 501,
		/// <summary>Enforce Days Quota</summary>
		EnforceDaysQuota = 502,
		/// <summary>Enforce Weeks Quota</summary>
		EnforceWeeksQuota = 503,

		/// <summary>Max Overlapping Days</summary>
		MaxOverlappingDays = 600,
	}

	/// <summary>
	/// Declaration order is not numeric order. Complete is 100 and Pause is 4, so a range test such
	/// as stage &gt;= Assign also matches Pause and Complete, and stage &lt; Complete also matches
	/// Pause. A new stage between Assign and Complete needs a value below 100 other than 4.
	/// </summary>
	public enum TourSetStage
	{
		/// <summary>Setup</summary>
		Setup = 0,
		/// <summary>Preview</summary>
		Preview = 1,
		/// <summary>Select</summary>
		Select = 2,
		/// <summary>Assign</summary>
		Assign = 3,
		/// <summary>Complete</summary>
		Complete = 100,

		/// <summary>Pause</summary>
		Pause = 4,
	}

	/// <summary>
	/// WorkBid is 0 and is the value an unset type reads as.
	/// </summary>
	public enum TourSetType
	{
		/// <summary>Work Bid</summary>
		WorkBid = 0,
		/// <summary>Work Template</summary>
		WorkTemplate = 1,
		/// <summary>Leave Calendar</summary>
		LeaveCalendar = 2,
		/// <summary>Custom</summary>
		Custom = 3,
	}

	/// <summary>
	/// ExtEmployee and OrgExtEmployee stay declared but obsolete, which keeps 6 and 7 from being
	/// given to a new portal. New portals take the next number after 19.
	/// </summary>
	public enum WebPortalEnum
	{
		/// <summary>Unknown</summary>
		Unknown = 0,
		/// <summary>Employee eTime</summary>
		Employee = 1,
		/// <summary>Org Employee Client eTime</summary>
		OrgEmployee = 2,
		/// <summary>Org Scheduler Client eTime</summary>
		Scheduler = 3,
		/// <summary>Enterprise Scheduler</summary>
		Enterprise = 4,
		/// <summary>Password Change</summary>
		Password = 5,
		/// <summary>Ext Employee</summary>
		[Obsolete]
		ExtEmployee = 6,
		/// <summary>Org Ext Employee</summary>
		[Obsolete]
		OrgExtEmployee = 7,
		/// <summary>Custom Employee 1</summary>
		CustomEmp1 = 8,
		/// <summary>Custom Employee 2</summary>
		CustomEmp2 = 9,
		/// <summary>Custom Employee 3</summary>
		CustomEmp3 = 10,
		/// <summary>Custom Scheduler 1</summary>
		CustomSch1 = 11,
		/// <summary>Custom Scheduler 2</summary>
		CustomSch2 = 12,
		/// <summary>Custom Scheduler 3</summary>
		CustomSch3 = 13,
		/// <summary>System Admin</summary>
		SysAdmin = 14,
		/// <summary>License Mgmt</summary>
		License = 15,
		/// <summary>Person Mgmt</summary>
		Person = 16,
		/// <summary>Manager</summary>
		Manager = 17,
		/// <summary>Member</summary>
		Member = 18,
		/// <summary>Client</summary>
		Client = 19,
	}
}

#region Entities

namespace TeamWork.Core.Entities
{
	public interface IAppMessagesRepo
	{
		AppSubscriber GetAppSubscriber(int id);
		AppSubscriber GetAppSubscriber(string token);
		AppSubscriber Add(AppSubscriber item);
		int Update(AppSubscriber item);
		int Delete(AppSubscriber item);
		AppSubscriber GetAppSubscriber(string name, int? enterpriseId);
		List<AppSubscriber> GetAppSubscribers();

		List<AppMessage> GetMessages(AppMessageFilter filter);
		List<AppMessageAck> GetAppMessageAcks(long messageId);
		AppMessage GetSubscriberMessage(AppSubscriber sub, long messageId);
		AppMessageAck GetSubscriberAck(AppSubscriber sub, long messageId);
		bool DeleteSubscriberAck(AppSubscriber sub, long messageId);
		/// <summary>
		/// The result is nullable, so callers have to check for null before using the new
		/// acknowledgement id.
		/// </summary>
		long? AddAck(long messageId, int subscriberId, TeamWork.Core.Enums.AppStatus status, string note);

		AppMessageAck UpdateSubscriberAck(AppSubscriber sub, AppMessageAck item);
	}

	public interface IAppResourcesRepo
	{
		List<AppLocale> GetLocales();
		List<AppResourceArea> GetAreas();
		List<AppResourceElement> GetElements();
		List<AppResource> GetResources(int? enterpriseId);
		AppResource GetResource(int id);
		AppResourceText Add(AppResourceText item);
		AppResource Add(AppResource item);
		int Delete(AppResource item);
		int Delete(AppResourceText item);
		List<AppResourceKey> GetKeys();
		AppResourceKey GetKey(int areaId, int elementId, string key);
		List<AppResourceText> GetTexts(int? resourceId, int? cultureId, int? areaId, int? elementId, string key);
		int Update(AppResource item);
		int Update(AppResourceText item);
	}

	public interface IBusinessRepo
	{
		List<Business> GetBusinesses();
		Business GetBusiness(int businessId);
	}

	public interface ICredentialRepo
	{
		List<Credential> GetCredentials();
		List<Credential> GetCredentials(CredentialFilter filter);
		Credential GetCredential(int id);
		int DeleteCredential(int id);
		Credential AddCredential(Credential item);
		Credential UpdateCredential(Credential item);

		List<EmployeeCredential> GetEmpCredentials(CredentialFilter filter);
		EmployeeCredential GetEmpCredential(int employeeId, int id);
		EmployeeCredential AddEmpCredential(EmployeeCredential item);
		EmployeeCredential UpdateEmpCredential(EmployeeCredential item);
		bool ApproveEmpCredential(EmployeeCredential item);
		bool UnApproveEmpCredential(EmployeeCredential item);
		bool DeleteEmpCredential(int employeeId, int id);

		List<CredentialPreReq> GetPreReqs(int credentialId);
		CredentialPreReq AddPreReq(CredentialPreReq item);
		int DeletePreReq(int credentialId, int reqId);

		List<StationCredential> GetStnCredentials(int? credentialId);
		StationCredential AddStnCredential(StationCredential item);
		int DeleteStnCredential(int credentialId, int id);

		List<CredProgram> GetPrograms();
		CredProgram GetProgram(int id);
		int DeleteProgram(int id);
		CredProgram AddProgram(CredProgram item);
		CredProgram UpdateProgram(CredProgram item);

		List<CredProgramQual> GetProgramQuals(int id);
		List<CredProgramGoal> GetProgramGoals(int id);
		List<CredProgramGoal> GetGoals();
		CredProgramQual AddProgramQual(CredProgramQual item);
		int DeleteProgramQual(int programId, int credentialId);
		CredProgramGoal AddProgramGoal(CredProgramGoal item);
		int DeleteProgramGoal(int programId, int goalId);
		List<CredProgramProgress> GetProgress(int id, int goalId, DateTime from, DateTime to);
		CredProgramProgress GetEmpProgress(int employeeId, int programId, int goalId, DateTime from, DateTime to);
		List<NonCompliantShiftTotal> GetNonCompliantShiftCounts(string completePending);
		List <NonCompliantShiftTotal> GetNonCompliantShiftList(string completePending);
	}

	public interface IFindRepo
	{
		/// <summary>
		/// This overload takes a date as well; the overload below has no date. Both return null
		/// when no local id is found.
		/// </summary>
		int? GetLocalEmployeeId(int employeeId, int businessId, DateTime date);
		int? GetLocalEmployeeId(int employeeId, int businessId);
		int? GetLocalUserId(int userId, int businessId);
		int? GetLocalStationId(int stationId, int businessId);
		int? GetOtherLocalStationId(int localStationId, int otherBusinessId);
		/// <summary>
		/// localTimes says whether start and end are local times rather than UTC.
		/// </summary>
		int? GetLocationIdFromShifts(int oeid, DateTime start, DateTime end, bool localTimes);
	}

	public interface IStationRepo
	{
		List<Station> GetStations();
		Station GetStation(int stationId);
	}

	public interface ISurveyRepo
	{
		List<Survey> GetSurveys();
		Survey GetSurvey(int surveyId);
		List<SurveyItem> GetSurveyItems(int surveyId);
		List<SurveyResult> GetResults(int surveyId, DateTime utcFrom, DateTime utcTo);
		List<SurveyResultItem> GetResultItems(int surveyId, DateTime utcFrom, DateTime utcTo);
		/// <summary>
		/// enabled defaults to null when the caller leaves it out.
		/// </summary>
		List<SurveyTarget> GetTargets(bool? enabled = null);
		SurveyTarget GetTarget(int surveyTargetId);
		SurveyTarget UpdateTarget(SurveyTarget item);
		SurveyTarget AddTarget(SurveyTarget item);
		bool DeleteTarget(int surveyTargetId);
		List<SurveyTargetSpan> GetSpans(int surveyTargetId);
		SurveyTargetSpan GetSpan(int surveyTargetId, int spanId);
		SurveyTargetSpan AddSpan(SurveyTargetSpan item);
		bool DeleteSpan(int surveyTargetId, int id);
		SurveyTargetSpan UpdateSpan(SurveyTargetSpan item);
	}

	public interface ITextMessagesRepo
	{
		List<TextMessageLog> GetLogList(int enterpriseId, DateTime utcStart, DateTime utcEnd);
		bool AddLog(TextMessageLog item);
		List<ShiftRemind> GetPendingShiftReminders(int maxErrorMinutes);
	}
}

#endregion Entities

namespace TeamWork.Core.Calendar
{
	public interface ICalEvent
	{
		DateTime Start { get; }
		DateTime End { get; }
		string Location { get; }
		string Identifier { get; }
		string Description { get; }
		string Summary { get; }
	}
}

namespace TeamWork.Core.EmpPolicies
{
	/// <summary>Entities that implement IPolicyProprtty can be used to populate a PolicyProperty list ('ph')</summary>
	public interface IPolicyProperty
	{
		int? PropertyId { get; set; }
		int? PropertyIndex { get; set; }
		string Value { get; set; }
	}
}

namespace TeamWork.Core.Enums
{
	/// <summary>Indicates whether or not incorrect records will stop scheduling processes.</summary>
	public enum AlertDescription
	{
		/// <summary>No</summary>
		No = 0,
		/// <summary>Yes</summary>
		Yes = 1,
	}

	/// <summary>The Current Software Area</summary> 
	public enum AppAreas
	{
		/// <summary>System</summary>
		System = 0,
		/// <summary>Service</summary>
		Service = 1000,
		/// <summary>eSchedule</summary>
		Enterprise = 2000,
		/// <summary>Users</summary>
		User = 3000,
		/// <summary>Roles</summary>
		Role = 4000,
		/// <summary>Locations</summary>
		Location = 5000,
		/// <summary>Qualifications</summary>
		Credential = 7000,
		/// <summary>Leave Management</summary>
		Leave = 8000,
		/// <summary>Resources</summary>
		Station = 9000,
		/// <summary>Contacts</summary>
		Client = 10000,
		/// <summary>Bidding</summary>
		CustomBid = 11000,
		/// <summary>Tournament</summary>
		Tour = 12000,
		/// <summary>Templates</summary>
		Template = 13000,
		/// <summary>Local Schedule</summary>
		ScheduleLocal = 14000,
		/// <summary>Global Schedule</summary>
		ScheduleGlobal = 15000,
		/// <summary>eTime</summary>
		Time = 16000,
		/// <summary>Person Mgmt</summary>
		Person = 17000,
		/// <summary>Employee Individual</summary>
		Employee = 18000,
		/// <summary>ClockIn/Kiosk</summary>
		Collaboration = 19000,
		/// <summary>Scripting</summary>
		Scripting = 20000,
		/// <summary>Calendar Events</summary>
		Event = 21000,
		/// <summary>Member Portal</summary>
		Member = 22000,
		/// <summary>Reports Area</summary>
		Reports = 23000,
		/// <summary>Custom Maintenance</summary>
		QuarenexMaintenance = 900000,
		/// <summary>Custom Callout</summary>
		QuarenexCallout = 901000,
		/// <summary>Custom Area</summary>
		EvmeVo = 902000,
	}

	/// <summary>
	/// AttendanceAbsent is 1, so no process is numbered 0.
	/// </summary>
	public enum AppProcess
	{
		/// <summary>Attendance Records Absent, NoCall, and NoShow</summary>
		AttendanceAbsent = 1
	}

	/// <summary>
	/// These are bit flags, so each member is a distinct power of two and one value can carry
	/// several, for example Complete | Warning = 34. None is 0, so HasFlag(None) is always true.
	/// Test for None with equality instead.
	/// </summary>
	[Flags
	]
	public enum AppStatus
	{
		/// <summary>None</summary>
		None = 0,
		/// <summary>Processing</summary>
		Processing = 1,
		/// <summary>Complete</summary>
		Complete = 2,
		/// <summary>Success</summary>
		Success = 4,
		/// <summary>Not Successfull</summary>
		Failure = 8,
		/// <summary>Information</summary>
		Information = 16,
		/// <summary>Warning</summary>
		Warning = 32,
		/// <summary>Error</summary>
		Error = 64
	}

	/// <summary>Bid status</summary>
	public enum BidStatus
	{
		/// <summary>
		/// Active is 0, so a bid created without an explicit status reads as Active.
		/// </summary>
		Active = 0,
		Cancelled = 1,
		/// <summary>Bid has been processed and it is locked</summary>
		Assigned = 2,
		/// <summary>Bid was processed but no matching item found</summary>
		NotAssigned = 3
	}

	/// <summary>These numbers must match the Row1 field names in t_dl_column</summary>
	public enum Columns
	{
		/// <summary>EnterpriseId</summary>
		EnterpriseId = 0,
		/// <summary>EmployeeId</summary>
		EmployeeId = 1,
		/// <summary>BusinessId</summary>
		BusinessId = 2,
		/// <summary>Date</summary>
		Date = 3,
		/// <summary>Hours</summary>
		Hours = 4,
		/// <summary>Regular</summary>
		Regular = 5,
		/// <summary>OverTime</summary>
		OverTime = 6,
		/// <summary>Premium</summary>
		Premium = 7,
		/// <summary>Leave</summary>
		Leave = 8,
		/// <summary>UnPaid</summary>
		UnPaid = 9,
		/// <summary>
		/// From here on the values still have to match the Row1 field names described above. Add
		/// new columns with the next free number and never renumber an existing one.
		/// </summary>
		CategoryName = 10,
		TimeProjectCode = 11,
		TimeTaskCode = 12,
		TimeActivityCode = 13,
		EmployeeExternalId = 14,
		EmployeeFullName = 15,
		EmployeeUDF1 = 16,
		EmployeeUDF2 = 17,
		EmployeeUDF3 = 18,
		EmployeeUDF4 = 19,
		EmployeeUDF5 = 20,
		EmployeeUDF6 = 21,
		LocationCode = 22,
		LocationName = 23,
		LocationExternalId = 24,
		LocationUDF1 = 25,
		LocationUDF2 = 26,
		LocationUDF3 = 27,
		LocationUDF4 = 28,
		LocationUDF5 = 29,
		LocationUDF6 = 30,
		Week1Hours = 31,
		Week2Hours = 32,
		PayPeriodStart = 33,
		PayPeriodEnd = 34,
		TimeEntryId = 35,
		Type = 36,
		EmployeeNumber = 37,
		EmployeeLastName = 38,
		EmployeeFirstName = 39,
		RoundOn = 40,
		RoundOff = 41,
		BreakHours = 42,
		RoundedHours = 43,
		IsPaid = 44,
		IsLeave = 45,
		IsBillable = 46,
		TimeEntryDate = 47,
		PayRate = 48,
		BillRate = 49,
		TotalPay = 50,
		TotalBill = 51,
		CalcPayRate = 52,
		CalcBillRate = 53,
		CalcTotalPay = 54,
		CalcTotalBill = 55,
		HourTypeName = 56,
		RestBreak = 57,
		Diff0 = 58,
		Diff1 = 59,
		Diff2 = 60,
		Diff3 = 61,
		Diff4 = 62,
		Diff5 = 63,
		Diff6 = 64,
		Diff7 = 65,
		Diff8 = 66,
		Diff9 = 67,
		Diff10 = 68,
		Diff11 = 69,
		Diff12 = 70,
		DiffOT0 = 71,
		DiffOT1 = 72,
		DiffOT2 = 73,
		DiffOT3 = 74,
		DiffOT4 = 75,
		DiffOT5 = 76,
		DiffOT6 = 77,
		DiffOT7 = 78,
		DiffOT8 = 79,
		DiffOT9 = 80,
		DiffOT10 = 81,
		DiffOT11 = 82,
		DiffOT12 = 83,
		DiffPrem0 = 84,
		DiffPrem1 = 85,
		DiffPrem2 = 86,
		DiffPrem3 = 87,
		DiffPrem4 = 88,
		DiffPrem5 = 89,
		DiffPrem6 = 90,
		DiffPrem7 = 91,
		DiffPrem8 = 92,
		DiffPrem9 = 93,
		DiffPrem10 = 94,
		DiffPrem11 = 95,
		DiffPrem12 = 96,
		DiffTotal = 97,
		ProjectNote = 98,
		ActivityNote = 99,
		TaskNote = 100,
		CalcHoursId = 101,
		Count = 102,
		DateWeekEnd = 103,
		WeekNumber = 104,
		EmployeeLocationPreference = 105,
		MondayHours = 106,
		TuesdayHours = 107,
		WednesdayHours = 108,
		ThursdayHours = 109,
		FridayHours = 110,
		SaturdayHours = 111,
		SundayHours = 112,
		ProjectUDF1 = 113,
		ProjectUDF2 = 114,
		ProjectUDF3 = 115,
		ProjectUDF4 = 116,
		ProjectUDF5 = 117,
		ProjectUDF6 = 118,
		MondayHoursWk1 = 119,
		TuesdayHoursWk1 = 120,
		WednesdayHoursWk1 = 121,
		ThursdayHoursWk1 = 122,
		FridayHoursWk1 = 123,
		SaturdayHoursWk1 = 124,
		SundayHoursWk1 = 125,
		MondayHoursWk2 = 126,
		TuesdayHoursWk2 = 127,
		WednesdayHoursWk2 = 128,
		ThursdayHoursWk2 = 129,
		FridayHoursWk2 = 130,
		SaturdayHoursWk2 = 131,
		SundayHoursWk2 = 132,
		EmployeeUDF7 = 133,
		EmployeeUDF8 = 134,
		EmployeeUDF9 = 135,
		EmployeeUDF10 = 136,
		Week1RegHours = 137,
		Week2RegHours = 138,
		Holiday = 139,
		TotalHours = 140,
		BadgeId = 141,

		/// <summary>
		/// Members from here on are grouped in blocks of 10000 per export format, with a 10000-wide
		/// band left above the shared columns. A new format takes the next free block and numbers
		/// its columns from that block's start.
		/// </summary>
		MQ_PayType = 10000,
		MQ_TaskCode = 10001,
		RTI_PayType = 10002,
		RTI_PLC_Code = 10003,
		RTI_ActualLessRounded = 10004,
		RTI_RoundedHours = 10005,

		GICNR_PayComponent = 20000,
		GICNR_Rate = 20001,
		GICNR_Department = 20002,

		FCS_Activity = 30000,
		FCS_ShiftDiff = 30001,
		FCS_ActivityNote = 30002,
		FCS_CategoryName = 30003,
		FCS_TaskNote = 30004,
		FCS_TimeTaskCode = 30005,

		SUFS_TimeEntryCode = 40000,

		UGE_Hours_3_Code = 50000,
		UGE_Hours_3_Amount = 50001,
		UGE_Overtime = 50002,
		UGE_Regular = 50003,
		UGE_ExternalId = 50004,
		CONVO_PayCode = 60000,

        AQS_PayType = 70000,
        Albevia_PayType = 80000,
        LanbeFen_DETCODE = 90000

    }

	/// <summary>Daylight savings calculation method</summary>
	public enum DaylightSavingsZone
	{
		/// <summary>None</summary>
		None = 0,
		/// <summary>United States</summary>
		USA = 1,
		/// <summary>Europe</summary>
		European = 2,
		/// <summary>Australia</summary>
		Australia = 3,
	}

	/// <summary>When a shift is deployed as part of a swap or a conflict resolve</summary>
	public enum EnterpriseShiftDeployReason
	{
		/// <summary>Deploy</summary>
		Deploy = 0,
		/// <summary>Swap</summary>
		Swap = 1,
	}

	/// <summary>All business calls (AppResponse,ResultCode,ErrCode) must return this ErrorDescription.  Use only integral values as enums in the project is set to Int32</summary>
	public enum ErrorDescription
	{
		/// <summary>No error</summary>
		Ok = 0,
		/// <summary>A non-specific error has occurred</summary>
		Error = 1,
		/// <summary>Result is in so the id is void</summary>
		Void = -1

	}

	/// <summary>Status numbers</summary>
	public enum EventStatus
	{
		/// <summary>Void</summary>
		Void = -2000,
		/// <summary>Cancelled</summary>
		Cancelled = -1000,
		/// <summary>On Hold</summary>
		OnHold = -1,
		/// <summary>Pending</summary>
		Pending = 0,
		/// <summary>In Progress</summary>
		InProgress = 1,
		/// <summary>Complete</summary>
		Complete = 1000,
		/// <summary>Paid</summary>
		Paid = 2000,
	}

	/// <summary>When a feed is exported it records the provider type</summary>
	public enum FeedType
	{
		/// <summary>Default (very old but still in use, eventually this will all be phased out in favor of simpler IPF exports)</summary>
		TimeStamp = 0,
		/// <summary>Custom (some old time stamp payroll environments may still use this mixed in with the Default)</summary>
		ZaldaTro = 1001,
	}

	public enum FilterHeaderType
	{
		/// <summary>Tour Filter</summary>
		TourFilter = 0,
	}

	/// <summary>Only one type of ClockIn feature can be defined per enterprise</summary>
	public enum GroupWareSystemType
	{
		/// <summary>Employee Kiosk</summary>
		Collaboration = 0,
		/// <summary>eDot Admin</summary>
		SystemAdmin = 1,
		/// <summary>Public Schedule Display</summary>
		PublicSchedule = 100,
		/// <summary>eLine Panel</summary>
		Bidding = 9000,
	}

	public enum KioskBadgeField
	{
		/// <summary>Uses ucf_employee.external_id</summary>
		ExternalId = 0,
		/// <summary>Uses ucf_employee.employee_num</summary>
		EmployeeNum = 1,
		/// <summary>Uses ucf_employee.card_id</summary>
		CardId = 2,
		/// <summary>Uses ucf_employee.bio_id</summary>
		BioId = 3,
		/// <summary>Uses ucf_employee.ivr_code</summary>
		IVRPinCode = 4
	}

	public enum NoYes
	{
		/// <summary>Nope</summary>
		No = 0,
		/// <summary>Yep</summary>
		Yes = 1,
	}

	/// <summary>Notification Method Combination flags</summary>
	[Flags]
	public enum NotifyMethods
	{
		/// <summary>None</summary>
		None = 0,
		/// <summary>Email</summary>
		Email = 1,
		/// <summary>Text / SMS</summary>
		Text = 2,
		/// <summary>App Push Notification</summary>
		Push = 4,
	}

	/// <summary>Person Status</summary>
	public enum PersonStatus
	{
		/// <summary>New Applicant</summary>
		[System.ComponentModel.Description("New Applicant")]
		Created = 0,
		Reviewing = 1,
		Interviewing = 2,
		/// <summary>Declined/Rejected</summary>
		[System.ComponentModel.Description("Declined/Rejected")]
		Rejected = 3,
		Hired = 4,
		/// <summary>Hold/Payroll in process</summary>
		[System.ComponentModel.Description("Hold/Payroll in process")]
		Hold = 5,
		/// <summary>Blocked/Terminated</summary>
		[System.ComponentModel.Description("Blocked/Terminated")]
		Blocked = 6,
		/// <summary>Eligible for Rehire</summary>
		[System.ComponentModel.Description("Eligible for Rehire")]
		EligibleForRehire = 7,
		/// <summary>No Availability/Schedule</summary>
		[System.ComponentModel.Description("No Availability/Schedule")]
		NoAvailability = 8,
	}

	public enum ReviewDescription
	{
		/// <summary>Ok</summary>
		No = 0,
		/// <summary>Requires Manager Review</summary>
		Yes = 1,
	}

	/// <summary>
	/// Values are not contiguous and EmpOvertime is negative. Add new style types with an explicit
	/// value that is not already taken.
	/// </summary>
	public enum StyleType
	{
		/// <summary>No Style</summary>
		None = 0,
		/// <summary>Style is for station</summary>
		Station = 2,
		/// <summary>Style is for location</summary>
		Location = 7,
		/// <summary>Style is for client</summary>
		Client = 12,
		/// <summary>Style is for employee</summary>
		Employee = 13,
		/// <summary>Style is for user</summary>
		User = 15,
		/// <summary>Style is for time task</summary>
		TimeTask = 21,
		/// <summary>Style is for time activity</summary>
		TimeActivity = 22,
		/// <summary>Style is for leave type</summary>
		LeaveType = 30,
		/// <summary>Style is for shift swapping to employee</summary>
		SwapToEmployee = 999,

		/// <summary>Pay rate overtime style id</summary>
		EmpOvertime = -1,
	}

	/// <summary>This is for grouping time usage reports - defines how the time information reflected by dp_paytime will be summarized</summary>
	public enum TimeGrouping
	{
		/// <summary>Date</summary>
		Date = 0,
		/// <summary>Project</summary>
		Project = 1,
		/// <summary>Task</summary>
		Task = 2,
		/// <summary>ProjectTask</summary>
		ProjectTask = 3,
		// <summary>Activity</summary>
		Activity = 4,
		// <summary>TimeEntryDate</summary>
		TimeEntryDate = 5,
		// <summary>None</summary>
		None = 6,
		/// <summary>Pay Rate</summary>
		PayRate = 7,
		// <summary>Employee External Id</summary>
		EmployeeExternalId = 8
	}

	/// <summary>Time zones and daylight savings numeric values</summary>
	public enum TimeZoneDescription
	{
		/// <summary>Atlantic</summary>
		Atlantic = -240,
		/// <summary>Eastern</summary>
		Eastern = -300,
		/// <summary>Central</summary>
		Central = -360,
		/// <summary>Mountain</summary>
		Mountain = -420,
		/// <summary>Pacific</summary>
		Pacific = -480,
		/// <summary>Alaska</summary>
		Alaska = -540,
		/// <summary>Hawaii</summary>
		Hawaii = -600,
		/// <summary>Samoa</summary>
		Samoa = -660,
		/// <summary>India</summary>
		India = 330
	}

	/// <summary>Time zone types used for calculating overtime and clock time</summary>
	public enum TimeZoneType
	{
		/// <summary>Convert dates and times using the ucf_clock.timeZoneName</summary>
		Location = 0,
		/// <summary>Convert dates and times using the ucf_employee.timeZoneName</summary>
		Employee = 1,
		/// <summary>Convert to UTC time</summary>
		UTC = 2
	}

	/// <summary>
	/// The system user id is negative, which keeps it apart from every positive id.
	/// </summary>
	public enum UserId
	{
		/// <summary>System</summary>
		System = -1,
	}

	/// <summary>Maritime DST timezones</summary>
	public enum WorldTimeZone
	{
		/// <summary>
		/// Values are offsets from UTC in minutes, positive to the east. For example Echo1 = 330 is
		/// 5 h 30 min and Papa1 = -210 is -3 h 30 min. Members with a numeric suffix hold the
		/// half-hour and extra offsets that share a letter.
		/// </summary>
		Zulu = 0,
		Alpha = 60,
		Bravo = 120,
		Charlie = 180,
		Charlie1 = 210,
		Delta = 240,
		Delta1 = 270,
		Echo = 300,
		Echo1 = 330,
		Foxtrot = 360,
		Foxtrot1 = 390,
		Golf = 420,
		Hotel = 480,
		India = 540,
		India1 = 570,
		Kilo = 600,
		Kilo1 = 630,
		Lima = 660,
		Lima1 = 690,
		Mike = 720,
		Mike1 = 780,
		Mike2 = 840,
		November = -60,
		Oscar = -120,
		Papa = -180,
		Papa1 = -210,
		Quebec = -240,
		Romeo = -300,
		Sierra = -360,
		Tango = -420,
		Uniform = -480,
		Uniform1 = -510,
		Victor = -540,
		Victor1 = -570,
		Whiskey = -600,
		XRay = -660,
		Yankee = -720
	}
}

namespace TeamWork.Core.Interface
{
	/// <summary>
	/// Abstracts an implementation of a single Comparer that is used to determine equality and changes of a single
	/// domain object and its proposed update.
	/// </summary>
	public interface ICompareEqual<T, P>
	{
		/// <summary>
		/// Determines if the ID of the changed and matching original. Implementations typically
		/// ignore null valued changed instances.
		/// </summary>
		bool IdEqual(T original, P update);

		/// <summary>
		/// Determimines if the target and comparison match.
		/// </summary>
		bool Changed(T original, P update);
	}

	/// <summary>
	/// Represents an implementation of a set compare engine.
	/// </summary>
	public interface ICompareList<T, P> : ICompareEqual<T, P>
	{
		/// <summary>
		/// Compares the updated collection with the original collection and creates three output
		/// lists: item in added, items missing, and items changed.
		/// </summary>
		TeamWork.Core.Models.CompareResult<T, P> Compare(IList<T> original, IList<P> changed, bool allEqual);
	}

	public interface IEnterpriseConfigRepository
	{
		/// <summary>
		/// Returns the configuration for the current enterprise.
		/// </summary>
		EnterpriseConfiguration GetConfiguration();
	}

	/// <summary>
	/// Abstracts the Localization service for products that don't have
	/// a Core.Localization service as part of their structure. The interface
	/// is defined in TeamWork.Core.Shared and the implementation of this interface
	/// is in TeamWork.Core.Localization.
	/// </summary>
	public interface ILocalizationService
	{
		/// <summary>
		/// Each method takes the same classKey and resourceKey pair. Only the encoding applied to
		/// the text differs: JavaScript, HTML, URL or none.
		/// </summary>
		string JsEncoded(string classKey, string resourceKey);
		string HtmlEncoded(string classKey, string resourceKey);
		string UrlEncoded(string classKey, string resourceKey);
		string Raw(string classKey, string resourceKey);
	}

	/// <summary>
	/// Abstracts the PayPeriod Service for products that don't have
	/// a Core.Services.PayPeriod service as part of their structure. The interface
	/// is defined in TeamWork.Core.Shared and the implementation of this interface
	/// is in TeamWork.Core.Services
	/// </summary>
	public interface IPayPeriodService
	{
		/// <summary>
		/// Looks up a pay period by its id rather than by a date.
		/// </summary>
		TeamWork.Core.Time.PayPeriodInfo GetPayPeriod(int payPeriodId);
		/// <summary>
		/// When payGroupId is omitted, null is passed and only the date selects the pay period.
		/// </summary>
		TeamWork.Core.Time.PayPeriodInfo GetPayPeriod(DateTime date, int? payGroupId = null);
	}

	// Implments does EmployeeItemDisplay and SkillItemDisplay from core - is used in tour processing for
	// evaluating an item by eligibility requirements per employee
	public interface ISkilled
	{
		/// <summary>
		/// Level is nullable, so a missing level is different from a level of 0.
		/// </summary>
		float? Level { get; set; }
		bool CanEdit { get; set; }
	}

	///// <summary>
	///// Any business object that implements ITimeEntry instead of ICalendarSlice. This provides
	///// support for generic logic that can call the specific properties of a time entry universally,
	///// for example when inserting data with the time entry id.
	///// </summary>
	public interface ITimeEntry : ITimeSlice
	{
		void ApplyTimeTask(ITimeTask task);
		void SetError(string schedulerNote, bool overWrite, bool? empAlert);
		float BreakHours { get; set; }
		float ClockHours { get; }
		/// <summary>
		/// roundingMin is a rounding step in minutes used when working out the conflict boundary.
		/// The End variant takes the same argument.
		/// </summary>
		DateTime StartConflictDate(int roundingMin);
		DateTime EndConflictDate(int roundingMin);
	}

	public interface ITimeTask
	{
		int Id { get; }
		int? ProjectId { get; }
		string Code { get; }
		string ProjectCode { get; }
		/// <summary>
		/// These flags are nullable shorts rather than bools, so callers must handle null as well
		/// as 0 and non-zero.
		/// </summary>
		short? IsLeave { get; }
		short? IsPaid { get; }
		short? IsBillable { get; }
		short? IsBreak { get; }
		short? IsOvertimeExcluded { get; }
	}

	public interface IWebRequestInfo
	{
		string ApplicationPath { get; }
		string AppRelativeFilePath { get; }
		string ClientIP { get; }
		string ServerIP { get; }
		string ServerName { get; }
		Uri Url { get; }
	}
}

namespace TeamWork.Core.Notification
{
	/// <summary>Type of message being processed (this number is also used for processing appMessageTypeId codes)</summary>
	public enum NotificationType
	{
		/// <summary>
		/// This number is also read as an appMessageTypeId, so it has to stay equal to the matching
		/// message type code.
		/// </summary>
		LeaveEmpChange = 1,
	}

	public enum Platform
	{
		/// <summary>
		/// Unknown is 0 and is what an unset platform reads as.
		/// </summary>
		Unknown=0,
		IOS=1,
		Android=2,
		Windows=3
	}
}

namespace TeamWork.Core.Report
{
	/// <summary>Used to determine the requested data source</summary>
	public enum AnalysisSource
	{
		/// <summary>
		/// Sources are grouped by tens: 1–2 series, 10–12 planning, 20–21 leave, 30 schedule, 40
		/// time. A new source goes in its family's decade.
		/// </summary>
		Series = 1,
		Headcount = 2,
		Template = 10,
		Plan = 11,
		Tour = 12,
		Leave = 20,
		PlanLeave = 21,
		Schedule = 30,
		Time = 40,
	}

	/// <summary>Date summary unit used for charted time spans</summary>
	public enum AnalysisSpan
	{
		/// <summary>
		/// Numbering starts at 1, so default(AnalysisSpan) = 0 is not a named member. Check unset
		/// values against 0 rather than assuming Day.
		/// </summary>
		Day = 1,
		Week = 2,
		Month = 3,
		Quarter = 4,
		Year = 5,
	}

	/// <summary>Determines if the break values should be shown as currency or hours</summary>
	public enum AnalysisValue
	{
		/// <summary>Show hours</summary>
		Hours = 0,
		/// <summary>Show currency</summary>
		Cost = 1,
		/// <summary>Show count</summary>
		Count = 2,
	}

	/// <summary>
	/// No explicit values are set, so the numbers follow declaration order (EQ = 0 through NOTIN =
	/// 9). Inserting or reordering a member changes the number of every member after it.
	/// </summary>
	public enum ComparisonOperator
	{
		EQ,
		GTE,
		GT,
		LTE,
		LT,
		NE,
		LIKE,
		NOTLIKE,
		IN,
		NOTIN
	}

	/// <summary>
	/// Select and SelectStats are separate field sets, and BuildSql chooses between them through
	/// its argument.
	/// </summary>
	public interface IQueryView
	{
		ISelectFieldSet Select { get; }
		ISelectFieldSet SelectStats { get; }
		List<JoinClause> Joins { get; }
		IWhereFieldSet Where { get; }
		/// <summary>
		/// withStatistics picks between Select and SelectStats when building the statement.
		/// </summary>
		DynamicSql BuildSql(bool withStatistics);
	}

	public interface ISelectFieldSet
	{
		Dictionary<string, TeamWork.Core.Report.SelectField> ExtraFields { get; set; }
		string BuildGroupBy();
		/// <summary>
		/// renameColumns defaults to true.
		/// </summary>
		string BuildSelect(bool renameColumns = true);
		List<string> GetFieldList(List<string> skipFields);
		List<string> GetFieldList(string skipFieldList);
		string GetSqlCol(string fieldName);
		/// <summary>
		/// enable defaults to true, so a call with no argument selects every field. The int result
		/// is returned to the caller.
		/// </summary>
		int SelectAll(bool enable = true);
		int SelectList(string fieldList);
		int UnSelectList(string fieldList);
	}

	public interface IWhereFieldSet
	{
		List<WhereField> Fields { get; }
		List<SelectField> ExtraFields { get; set; }
		/// <summary>
		/// parms is passed by ref, so the method can add to the caller's collection or replace it.
		/// paramPrefix sets the start of each parameter name. Give a different prefix whenever the
		/// same parameter collection is used for another clause, so names do not clash.
		/// </summary>
		string BuildWhere(ref NameValueCollection parms, string onlyTheseFields = "", string excludeFields = "", string paramPrefix = "W");
		void ClearAll();
		bool HasField(string field);
		bool SetValue(string field, object val);
	}

	/// <summary>
	/// The numbers follow declaration order (And = 0, Or = 1, Not = 2). Add new members at the end
	/// so existing numbers stay the same.
	/// </summary>
	public enum LogicOperator
	{
		And,
		Or,
		Not
	}
}

namespace TeamWork.Core.Time
{
	/// <summary>Used to determine eligiblity for various leave features and to validate leave requests on the clock</summary>
	public enum EmployeeWorkStatus
	{
		/// <summary>
		/// Off is 0, so an uninitialised status reads as Off, not NotScheduled.
		/// </summary>
		Off = 0,
		On = 1,
		Absent = 2,
		NotScheduled = 3
	}

	/// <summary>
	/// The type of pay group
	/// </summary>
	public enum PayGroupType
	{
		/// <summary>Custom</summary>
		Custom = 0,
		/// <summary>Weekly</summary>
		Weekly = 1,
		/// <summary>BiWeekly</summary>
		BiWeekly = 2,
		/// <summary>BiMonthly</summary>
		BiMonthly = 3,
		/// <summary>Monthly</summary>
		Monthly = 4
	}
}
