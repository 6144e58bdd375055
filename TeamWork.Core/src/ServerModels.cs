/*
 * Defines a filter node whose filters list holds child filters nested to any depth, and a leave
 * entry item whose fields are all optional.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core;

public class filter
{
    public string field {  get; set; }
    public string @operator { get; set; }
    public string value { get; set; }
    public string logic { get; set; }
    public List<filter> filters { get; set; }
}

public class LeaveEntryItem
{
    public int? Id { get; set; }

    public DateTime? DateStart { get; set; }

    public DateTime? DateEnd { get; set; }

    public int? TourId { get; set; }

    public string LeaveType { get; set; }
}
