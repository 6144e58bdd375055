/*
 * Leave hours with every field nullable and settable, including Hours as a float.
 */
using System;

namespace TeamWork.Core
{
    public interface ILeaveHours
    {
        DateTime? Date { get; set; }
        int? EmployeeId { get; set; }
        int? LeaveTypeId { get; set; }
        float? Hours { get; set; }
    }
}
