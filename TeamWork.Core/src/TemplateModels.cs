/*
 * Defines plan and template data with value equality. A plan item compares its title, ids,
 * pattern, blocks and shifts, and each block compares its times, ids and hours before deferring to
 * the base class. Name and text fields such as TemplateName and StationName are left out of both
 * comparisons.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeamWork.Core;

public class GroupwareItemType
{
    public const string Event = "event";
    public const string Message = "message";
}

public class PlanSettings
{ 
    public ShiftSettings? Shift { get; set; }

    public PlanItem Plan { get; set; }

    public DateTime? StartDate { get; set; }

    public DateTime? EndDate { get; set; }
}

/// <summary>
/// Inherits PlanItem.Equals, so Copies, EffectiveDate and the employee lists play no part in
/// equality.
/// </summary>
public class TemplatePlanItem : PlanItem
{
    public int Copies { get; set; }

    public DateTime? EffectiveDate { get; set; }

    public List<int> EmployeeIds { get; set; }

    public List<BaseItem> LocalEmployeeList { get; set; }
}

public class PlanItem : BaseItem, IEquatable<PlanItem>
{
    public int? TemplateId { get; set; }

    public string TemplateName { get; set; }

    public int? EmployeeId { get; set; }

    public string EmployeeName { get; set; }

    public RepeatPattern Pattern { get; set; }

    public string PatternText { get; set; }

    public List<PlanItemBlock> Blocks { get; set; }

    public List<ShiftTemplatePattern>? Shifts { get; set; }

    public bool Equals(PlanItem? other)
    {
        if (other == null)
            return false;

        // Pattern passes when == holds, which covers both null, or else through Pattern.Equals;
        // the lists pass when both are the same or both null, or else element by element in order,
        // so a null list never equals an empty one and reordered blocks compare unequal.
        return Title == other.Title
            && TemplateId == other.TemplateId
            && EmployeeId == other.EmployeeId
            && (Pattern == other.Pattern || (Pattern != null && Pattern.Equals(other.Pattern)))
            && (Blocks == other.Blocks || (Blocks != null && other.Blocks != null && Blocks.SequenceEqual(other.Blocks)))
            && (Shifts == other.Shifts || (Shifts != null && other.Shifts != null && Shifts.SequenceEqual(other.Shifts)))
            ;
    }

}

public class PlanItemBlock : BaseItem, IEquatable<PlanItemBlock>
{
    public DateTime? StartTime { get; set; }

    public DateTime? EndTime { get; set; }

    public int BlockTypeId { get; set; }

    public int? StatusId { get; set; }

    public string StatusName { get; set; }

    public int? StnId { get; set; }

    public string StationName { get; set; }

    public int? BusinessId { get; set; }

    public string BusinessName { get; set; }

    public double Hours { get; set; }

    public int? EmployeeId { get; set; }

    public int? PatternId { get; set; }

    public bool Equals(PlanItemBlock? other)
    {
        if (other == null)
            return false;

        // The Equals fallback on Hours matters only for NaN: NaN == NaN is false but
        // NaN.Equals(NaN) is true, so two blocks with NaN hours still match.
        return StartTime == other.StartTime
            && EndTime == other.EndTime
            && (BlockTypeId == other.BlockTypeId || BlockTypeId.Equals(other.BlockTypeId))
            && StatusId == other.StatusId
            && StnId == other.StnId
            && BusinessId == other.BusinessId
            && (Hours == other.Hours || Hours.Equals(other.Hours))
            && EmployeeId == other.EmployeeId
            && PatternId == other.PatternId
            && base.Equals(other)
            ;
    }
}
