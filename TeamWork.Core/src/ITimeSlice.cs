/*
 * Describes a read-only span of time with a start, an optional end and an optional break, its
 * hours, and paid, leave and validity flags. GetHours measures hours between two given times, and
 * TimeZone is the only settable member.
 */
using System;
using TeamWork.Core.Enums;
namespace TeamWork.Core
{
    public interface ITimeSlice
    {
        int Id { get; }
        int? EnterpriseId { get; }
        int? EmployeeId { get; }
        int? BusinessId { get; }

        DateTime Start { get; }
        DateTime? End { get; }
        DateTime? BreakStart { get; }
        DateTime? BreakEnd { get; }
        float Hours { get; }
        float? BreakHours { get; }
        bool IsBreak { get; }
        bool IsPaid { get; }
        bool IsLeave { get; }
        bool IsValid { get; }
        bool IsOverTimeExcluded { get; }
        TimeZoneType TimeZone { get; set; }
        float GetHours(DateTime start, DateTime end);
    }
}
