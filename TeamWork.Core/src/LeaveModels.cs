/*
 * Carries leave data between layers: a leave request with its dates, hours, status texts, employee
 * user-defined fields, permission flags and lookup lists, and a conflicts variant that adds the
 * overlapping shifts. Quota, balance and monthly count records complete the set. The types hold
 * data only; none of them computes or checks a value.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core;

public class LeaveRequest
{
    public int Id { get; set; }
    public DateTime Start { get; set; }
    public DateTime End { get; set; }
    public int Days { get; set; }
    /// <summary>
    /// StartTime and EndTime are nullable, unlike Start and End, so a request can carry dates with
    /// no times set.
    /// </summary>
    public DateTime? StartTime { get; set; }
    public DateTime? EndTime { get; set; }
    public int? TypeId { get; set; }
    public string TypeName { get; set; }
    public int Conflicts { get; set; }
    public double Hours { get; set; }
    public double CalculatedHours { get; set; }
    public string Balance { get; set; }
    public int? Status { get; set; }
    public string StatusText { get; set; }
    public string StatusDisplay { get; set; }
    public double? TimeHours { get; set; }
    public int? TimeTaskId { get; set; }
    public int EmpId { get; set; }
    public string EmpName { get; set; }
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
    public string Notes { get; set; }
    public List<BaseItem> Employees { get; set; }
    public List<LeaveType> LeaveTypes { get; set; }
    public List<LeaveBalance> AccrualBalances { get; set; }
    public DateTime MinDate { get; set; }
    public DateTime MaxDate { get; set; }
    public double MaxDays { get; set; }
    public double MaxHours { get; set; }
    public bool SaveEntered { get; set; }
    public bool CanEdit { get; set; }
    public bool CanCancel { get; set; }
    public bool CanDelete { get; set; }
    public bool CanRemoveCancel { get; set; }
    public bool BalanceIsDays { get; set; }
    public bool OverBalance { get; set; }
    public bool CommentRequired { get; set; }
    public bool IsLeaveManagement { get; set; }
    public bool IsAllDay { get; set; }
    public DateTime? Created { get; set; }
    public bool CanGrant { get; set; }
    public bool CanRequest { get; set; }
    public bool CanDeny { get; set; }
    public bool HasPolicy { get; set; }
    public string Messages { get; set; }
    public string QuotaCheck { get; set; }
    public string LimitCheck { get; set; }
    public IList<ClientStyle> Styles { get; set; }
    public List<BaseValueNull> DayHours { get; set; }
    public List<AttributeValue> Attributes { get; set; }


    /// <summary>
    /// Only Employees, LeaveTypes, AccrualBalances and Attributes are created here; Styles and
    /// DayHours stay null until assigned, so code reading them needs a null check.
    /// </summary>
    public LeaveRequest()
    {
        Employees = new List<BaseItem>();
        LeaveTypes = new List<LeaveType>();
        AccrualBalances = new List<LeaveBalance>();
        Attributes = new();
    }
}

/// <summary>
/// Inherits every LeaveRequest field and its constructor, which runs first, so the base lists
/// already exist when ConflictList is created.
/// </summary>
public class LeaveConflicts : LeaveRequest
{
    public List<LeaveConflictShift> ConflictList { get; set; }

    public bool CanDeleteConflicts { get; set; }
    public bool CanInactivateConflicts { get; set; }
    public bool CanClearConflicts { get; set; }
    public bool CanSelectConflicts { get; set; }

    public LeaveConflicts()
    {
        ConflictList = new List<LeaveConflictShift>();
    }
}

/// <summary>
/// A shift entry in the conflict list, adding one flag for whether it can be selected.
/// </summary>
public class LeaveConflictShift : BaseShift
{
    public bool CanSelect { get; set; }
}

/// <summary>
/// Dates and amounts are nullable, so a quota can hold days, hours, both or neither, and EmpIds can
/// list several employees besides the single EmployeeId.
/// </summary>
public class LeaveQuota
{
    public int Id { get; set; }

    public string QuotaType { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public DateTime? Start { get; set; }
    public DateTime? End { get; set; }
    public double? Days { get; set; }
    public double? Hours { get; set; }
    public int? LeaveTypeId { get; set; }
    public int? QuotaTypeId { get; set; }
    public int EmployeeId { get; set; }
    /// <summary>
    /// FullName and EmpIds carry nullable reference annotations, unlike the other string and list
    /// fields in this file.
    /// </summary>
    public string? FullName { get; set; }
    public List<int>? EmpIds { get; set; }
    public bool CheckOnly { get; set; }
    public int? BidRank { get; set; }
}

/// <summary>
/// Quota, Granted, Remaining and Taken are independent nullable values; nothing here derives
/// Remaining from the others, and Unit is free text naming their unit.
/// </summary>
public class LeaveBalance
{
    public int Id { get; set; }
    public int? EmpId { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public DateTime? Start { get; set; }
    public DateTime? End { get; set; }
    public double? Quota { get; set; }
    public double? Granted { get; set; }
    public double? Remaining { get; set; }
    public double? Taken { get; set; }
    public string Unit { get; set; }
}

/// <summary>
/// One row of counts per leave status, with one integer field for each calendar month from Jan to
/// Dec.
/// </summary>
public class LeaveCount
{
    public int StatusCode { get; set; }
    public string StatusName { get; set; }
    public string StatusType { get; set; }
    public int Jan { get; set; }
    public int Feb { get; set; }
    public int Mar { get; set; }
    public int Apr { get; set; }
    public int May { get; set; }
    public int Jun { get; set; }
    public int Jul { get; set; }
    public int Aug { get; set; }
    public int Sep { get; set; }
    public int Oct { get; set; }
    public int Nov { get; set; }
    public int Dec { get; set; }
}
