/*
 * Defines the survey model: a Survey with its items and location ids, per-location access rows,
 * submitted results with answer items, export definitions with columns, and a log of
 * approval-status changes. Approval state is stored as an int bit set that SurveyResult and
 * SurveyStatusLog cast to SurveyApprovalStatus and test with bitwise AND, so several flags can be
 * on at once. GetApprovalLogEntry pairs a status captured before a change with a result already
 * holding the new one, so callers must read the old value first. SurveyExportColumn classifies its
 * DataField by searching comma-delimited name lists.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core.Entities
{
    public class Survey
    {
        public int? SurveyId { get; set; }
        public int? BusinessId { get; set; }
        public string Name { get; set; }
        public string Help { get; set; }
        public bool? ShowNote { get; set; }
        public bool? AllowSch { get; set; }
        public bool? AllowEmp { get; set; }
        public bool? Enabled { get; set; }
        public bool? EnterTime { get; set; }
        public int? EnterpriseId { get; set; }
        public bool? TrackEmp { get; set; }
        public string Help2 { get; set; }
        public int? TypeId { get; set; }
        public bool? AllowFiles { get; set; }
        public DateTime? EffStart { get; set; }
        public DateTime? EffEnd { get; set; }
        public string AllowEffRange { get; set; }

        /// <summary>
        /// Items and LocationIds have no initializer, so they stay null until assigned, unlike
        /// SurveyResult.ResultItems.
        /// </summary>
        public System.Collections.Generic.List<SurveyItem> Items { get; set; }
        public System.Collections.Generic.List<int> LocationIds { get; set; }
    }

    public class SurveyEmpAccess
    {
        public int? Id { get; set; }
        public int? SurveyId { get; set; }
        public int? LocationId { get; set; }
        public int? LaborPoolId { get; set; }
    }

    public class SurveyItem
    {
        public int? ItemId { get; set; }
        public int? SurveyId { get; set; }
        public int? BusinessId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public Int16? SortOrder { get; set; }
        public bool? Required { get; set; }
        public bool? Enabled { get; set; }
        public string ListValues { get; set; }
        public string Help { get; set; }
        public string MapsTo { get; set; }
        public bool? Showheader { get; set; }
        public string Pattern { get; set; }
        public string Formula { get; set; }
        public string Label { get; set; }
        public string GroupLabel { get; set; }
        /// <summary>
        /// TestValue and ExpectedValue are typed object, so they can hold any kind of answer;
        /// nothing here checks their types.
        /// </summary>
        public object TestValue { get; set; }

        public object ExpectedValue { get; set; }
    }

    public class SurveyResult
    {
        /// <summary>
        /// ResultItems starts as an empty list so answers can be added without a null check; the
        /// public setter can still replace it with null.
        /// </summary>
        public SurveyResult()
        {
            ResultItems = new List<SurveyResultItem>();
        }

        public int? SurveyResultId { get; set; }
        public int? BusinessId { get; set; }
        public int? SurveyId { get; set; }
        public string UserType { get; set; }
        public int? LocalUserId { get; set; }
        public DateTime? LogDate { get; set; }
        public string Note { get; set; }
        public DateTime? Created { get; set; }
        public string IpAddress { get; set; }
        public int? LocalEmployeeId { get; set; }
        public int? EnterpriseId { get; set; }
        public int? EmployeeId { get; set; }
        public int? UserId { get; set; }
        public int? PersonId { get; set; }
        public int? StatusCode { get; set; }
        public int? JobPostingId { get; set; }
        public int? ShiftId { get; set; }
        public int? ClientId { get; set; }
        public DateTime? EffStart { get; set; }
        public DateTime? EffEnd { get; set; }
        public DateTime? EmpApproved { get; set; }
        public DateTime? ClientApproved { get; set; }
        public DateTime? OrgApproved { get; set; }
        public DateTime? OrgApprovedFinal { get; set; }
        public int? ApprovalStatus { get; set; }

        
        public string SurveyName { get; set; }
        public List<SurveyResultItem> ResultItems { get; set; }

        /// <summary>
        /// A null ApprovalStatus counts as 0, and the result is true only when every bit of s is
        /// set: stored 5 with s = 4 gives 5 &amp; 4 = 4, true, while s = 2 gives 0, false. An s
        /// with no bits (0) always returns true.
        /// </summary>
        public bool HasApprovalStatus(SurveyApprovalStatus s)
        {
            SurveyApprovalStatus a = (SurveyApprovalStatus)(ApprovalStatus.HasValue?ApprovalStatus.Value : 0);
           return (a & s) == s;
        }
        /// <summary>
        /// ORs the bits of s into the stored value and leaves other flags alone: stored 1 plus s =
        /// 4 becomes 5, and adding a flag that is already set changes nothing. A null
        /// ApprovalStatus starts from 0 and is non-null afterwards.
        /// </summary>
        public void AddApprovalStatus(SurveyApprovalStatus s)
        {
            SurveyApprovalStatus a = (SurveyApprovalStatus)(ApprovalStatus.HasValue ? ApprovalStatus.Value : 0);
 
            a |= s;
            ApprovalStatus = (int)a;
        }
        /// <summary>
        /// Clears only the bits of s with a &amp; ~s: stored 5 minus s = 4 leaves 1, and removing a
        /// flag that is not set leaves the value unchanged. Like AddApprovalStatus, it writes a
        /// value back even when ApprovalStatus was null.
        /// </summary>
        public void RemoveApprovalStatus(SurveyApprovalStatus s)
        {
            SurveyApprovalStatus a = (SurveyApprovalStatus)(ApprovalStatus.HasValue ? ApprovalStatus.Value : 0);

            a = a & ~s;
            ApprovalStatus = (int)a;
        }

        public string ApprovalStatusNote { get; set; }
    }

    public class SurveyResultItem
    {
        public int? Id { get; set; }
        public int? BusinessId { get; set; }
        public int? SurveyResultId { get; set; }
        public int? ItemId { get; set; }
        public string TextValue { get; set; }
        public double? NumValue { get; set; }
        public string Data { get; set; }


        public string Question { get; set; }
        public string Label { get; set; }

    }


    public class SurveyExportColumn
    {

        /// <summary>
        /// Both lists start and end with a comma so that a search for "," + name + "," matches only
        /// whole names: DataField "Created" finds ",Created," in DATE_FIELDS, but "Create" finds no
        /// ",Create,".
        /// </summary>
        const string HEADER_STATS_FIELDS = ",StatusChangeCount,FirstEmpApproved,LastEmpApproved,FirstOrgDeclined,LastOrgDeclined,LastOrgApproved,LastOrgApprovedFinal,";

        /// <summary>
        /// string.Contains is an ordinal, case-sensitive search, so only the spellings listed here
        /// match: "Created" and "created" both count as dates, but "CREATED" does not.
        /// </summary>
        const string DATE_FIELDS = ",Created,created,LogDate,logdate,OrgApproved,EmpApproved,FirstEmpApproved,LastEmpApproved,FirstOrgDeclined,LastOrgDeclined,LastOrgApproved,LastOrgApprovedFinal,";

        public int? Id { get; set; }
        public int? SurveyExportId { get; set; }
        public string Title { get; set; }
        public string DataField { get; set; }
        public int? IsGroupBy { get; set; }
        public string StringFormat { get; set; }
        public int? Order { get; set; }
        public int? Alignment { get; set; }
        public int? Width { get; set; }
        public string Description { get; set; }
        public int? ItemId { get; set; }
        public int? SortIndex { get; set; }
        public bool? Visible { get; set; }
        public string FilterOp { get; set; }
        public string FilterVal { get; set; }
        public string RunFunction { get; set; }
        public string GrpFunction { get; set; }
        public string RptFunction { get; set; }
        public int? SortDir { get; set; }
        public string ColFormula { get; set; }

        /// <summary>
        /// A null DataField becomes ",,", which neither list contains, so IsHeaderStat and IsDate
        /// are both false.
        /// </summary>
        public bool IsHeaderStat
        {
            get { return HEADER_STATS_FIELDS.Contains("," + DataField + ","); }
        }

        public bool IsDate
        {
            get { return DATE_FIELDS.Contains("," + DataField + ","); }
        }

        /// <summary>
        /// Turns spaces into underscores and drops plus signs and single and double quotes: "Total
        /// Hours +" becomes "Total_Hours_". A null Title throws NullReferenceException.
        /// </summary>
        public string JsonTitle
        {
            get { return Title.Replace(" ", "_").Replace("+", "").Replace("'", "").Replace("\"", ""); }
        }

        public string ItemName { get; set; }
    }

    /// <summary>
    /// Groups a named, formatted export of one survey; Columns has no initializer, so it stays null
    /// until assigned.
    /// </summary>
    public class SurveyExport
    {
        public int? Id { get; set; }
        public int? EnterpriseId { get; set; }
        public int? SurveyId { get; set; }
        public string Name { get; set; }
        public string Format { get; set; }
        public string Description { get; set; }
        public bool? EmpShared { get; set; }

        
        public string SurveyName { get; set; }

        public List<SurveyExportColumn> Columns { get; set; }
    }


    /// <summary>
    /// Each row stores one status change as raw old and new ints; OldStatus and NewStatus read a
    /// null as 0 before casting to SurveyApprovalStatus.
    /// </summary>
    public class SurveyStatusLog
    {
        public int? Id { get; set; }
        public int? EnterpriseId { get; set; }
        public int? SurveyId { get; set; }
        public int? SurveyResultId { get; set; }
        public int? StatusType { get; set; }
        public DateTime? Created { get; set; }
        public int? OldValue { get; set; }
        public int? NewValue { get; set; }
        public string Note { get; set; }
        public int? EmployeeId { get; set; }
        public int? UserId { get; set; }

        public SurveyApprovalStatus OldStatus { get { return (SurveyApprovalStatus)(OldValue.HasValue ? OldValue.Value : 0); } }
        public SurveyApprovalStatus NewStatus { get { return (SurveyApprovalStatus)(NewValue.HasValue ? NewValue.Value : 0); } }

        /// <summary>
        /// True only when every bit of status is set in NewStatus but not all were set in
        /// OldStatus: old 1, new 5 and status 4 give true, while old 5 and new 5 give false.
        /// </summary>
        protected bool AddedStatus(SurveyApprovalStatus status)
        {
            return (OldStatus & status) != status &&
            (NewStatus & status) == status;
        }
        /// <summary>
        /// Looks only at NewStatus, so the flag properties below describe the state after the
        /// change, not whether the change set it.
        /// </summary>
        protected bool HasStatus(SurveyApprovalStatus status)
        {
            return (NewStatus & status) == status;
        }

        /// <summary>
        /// Only builds an Approval-type row: NewValue is read from the result as it stands, so
        /// oldStatus must be captured before ApprovalStatus is changed. The ids come from the
        /// result, while Created, Note, EmployeeId and UserId stay null for the caller to fill in.
        /// </summary>
        public static SurveyStatusLog GetApprovalLogEntry(int? oldStatus, SurveyResult resultWithNewStatus)
        {
            SurveyStatusLog log = new SurveyStatusLog();

            log.EnterpriseId = resultWithNewStatus.EnterpriseId;
            log.SurveyId = resultWithNewStatus.SurveyId;
            log.SurveyResultId = resultWithNewStatus.SurveyResultId;
            log.StatusType = (int)TimesheetStatusLogType.Approval;
            log.OldValue = oldStatus;
            log.NewValue = resultWithNewStatus.ApprovalStatus;

            return log;

        }

        /// <summary>
        /// Each flag is true when all its bits are set in NewStatus, whatever other bits are set;
        /// None instead needs NewStatus to equal SurveyApprovalStatus.None exactly.
        /// </summary>
        public bool EmpApproved { get { return HasStatus(SurveyApprovalStatus.EmpApproved); } }
        public bool OrgApproved { get { return HasStatus(SurveyApprovalStatus.OrgApproved); } }
        public bool OrgDeclined { get { return HasStatus(SurveyApprovalStatus.OrgDeclined); } }
        public bool EmpCorrected { get { return HasStatus(SurveyApprovalStatus.EmpCorrected); } }
        public bool Void { get { return HasStatus(SurveyApprovalStatus.Void); } }
        public bool None { get { return NewStatus == SurveyApprovalStatus.None; } }

        /// <summary>
        /// Prefers EmployeeName when EmployeeId is above 0, then UserName when UserId is above 0,
        /// and otherwise returns "?". A null id compares as false, so EmployeeId null with UserId 7
        /// gives UserName, which may itself be null.
        /// </summary>
        public string Name { get { if (EmployeeId > 0) return EmployeeName; else if (UserId > 0) return UserName; else return "?"; } }

        public string EmployeeName { get; set; }
        public string UserName { get; set; }


    }


}
