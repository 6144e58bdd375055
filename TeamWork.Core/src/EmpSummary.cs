/*
 * Holds one employee's summary across a previous, current and next week: each week's start date,
 * an integer count and a float total, the shifts involved, flags for skills, credentials and
 * leave, and compliance entries kept as raw JSON objects.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace TeamWork.Core;

public class EmpSummary
{
    public string Name { get; set; }

    public DateTime PreviousWeekStart { get; set; }
    public DateTime CurrentWeekStart { get; set; }
    public DateTime NextWeekStart { get; set; }
    public List<BaseShift> Shifts { get; set; }

    public int PreviousCount { get; set; }
    public int CurrentCount { get; set; }
    public int NextCount { get; set; }

    public float PreviousTotal { get; set; }
    public float CurrentTotal { get; set; }
    public float NextTotal { get; set; }

    public bool HasValidSkills { get; set; }

    public bool ShowCredentials { get; set; }
    public bool HasValidCredentials { get; set; }

    public bool HasValidLeave { get; set; }

    public List<JObject> Compliance { get; set; }

    /// <summary>
    /// Both lists start empty instead of null, so callers can add shifts and compliance entries
    /// right after construction.
    /// </summary>
    public EmpSummary()
    {
        Shifts = new List<BaseShift>();
        Compliance = new List<JObject>();
    }
}
