/*
 * Defines shift variants built on BaseShift for employee views. They cover a schedule shift with
 * per-action link flags, a shift in a listing of all shifts, a shift being split with its allowed
 * split times, and a shift offered for swap or trade with reasons, candidate employees and a
 * deadline range.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace TeamWork.Core;

public class EmpShift : BaseShift
{
    /// <summary>
    /// Defaults to CalendarType.Schedule, so a new EmpShift reports that type until something sets
    /// DataType.
    /// </summary>
    private CalendarType _dataType = CalendarType.Schedule;

    public CalendarType DataType
    { 
        get { return _dataType; }
        set { _dataType = value; }
    }

    public bool WarnCred { get; set; }

    public int? TimeId { get; set; }

    public string UpdateReason { get; set; }

    public bool IsApproved { get; set; }

    public bool ShowApproveLink { get; set; }

    public bool CanSwap { get; set; }

    public bool ShowSwapLink { get; set; }

    public bool ShowTradeLink { get; set; }

    public bool ShowOfferLink { get; set; }

    public bool ShowReclaimLink { get; set; }

    public bool ShowSplitLink { get; set; }

    public bool ShowMergeLink { get; set; }

    public bool ShowCardLink { get; set; }

    public bool ShowCancelLink { get; set; }

    public bool ShowUnassignLink { get; set; }

}


public class EmpShiftAll : BaseShift
{
    public bool CanSwap { get; set; }

    /// <summary>
    /// IsMe is nullable, so it can be true, false or left unset.
    /// </summary>
    public bool? IsMe { get; set; }
}

public class EmpSplitShift : BaseShift
{ 
    public bool CanSplit { get; set; }

    public string AccountTimeZone { get; set; }
    public double LocalSplitTime { get; set; }
    public double MinShiftLength { get; set; }

    public bool NoSplitAfterMidnight { get; set; }

    public List<Choice> SplitTimes { get; set; }

    public List<Choice> SplitEndTimes { get; set; }

    public bool GlobalSwap { get; set; }    

    public bool IsEnterpriseOnly { get; set; }

    public EmpSplitShift()
    {
        // The split time lists start empty so they can be filled without a null check.
        SplitTimes = new List<Choice>();
        SplitEndTimes = new List<Choice>();
    }

}

public class EmpSwapShift : BaseShift
{
    public bool CanSwap { get; set; }
    public bool ShowDirectedSwap { get; set; }
    public bool CanTrade { get; set; }
    public bool ShowTradeTo { get; set; }
    public bool ShowTradeNotes { get; set; }
    /// <summary>
    /// Reasons and SwapEmployees are set by no constructor and stay null until assigned.
    /// </summary>
    public List<Choice> Reasons { get; set; }
    public List<SwapEmployee> SwapEmployees { get; set; }

    public bool ShowOthersDetails { get; set; } 

    public DateTime DeadlineMin { get; set; }
    public DateTime DeadlineMax { get; set; }
    public DateTime DeadlineSelected { get; set; }

}
