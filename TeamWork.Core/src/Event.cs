/*
 * Models one scheduled event row together with the data shown alongside it: client, station and
 * location, the assigned employee, schedule shift times, status values, per-viewer flags, recorded
 * time as SimpleTime entries, a virtual meeting and clock-on/off data. EventCounts holds nullable
 * tallies by state.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class Event
    {
        public int? EventId { get; set; }
        public int? EventType { get; set; }
        public string EventExternalId { get; set; }
        public int? Priority { get; set; }

        public float? Hours { get; set; }
        public int? ClientId { get; set; }
        public string ClientLastName { get; set; }
        public string ClientFirstName { get; set; }
        public string ClientName { get; set; }
        public int? ClientParentId { get; set; }
        public string ClientParentName { get; set; }
        public int? StationId { get; set; }
        public string StationName { get; set; }

        public DateTime? LocalStartDate { get; set; }

        public DateTime? StartSort { get; set; }
        public DateTime? LocalStart { get; set; }
        public DateTime? LocalEnd { get; set; }

        public int? EmployeeId { get; set; }
        public string FullName { get; set; }

        public bool IsShiftActive { get; set; }

        public string LocationName { get; set; }

        public int? ScheduleId { get; set; }
        public int? ScheduleShiftId { get; set; }
        public DateTime? ScheduleShiftDate { get; set; }
        public DateTime? ScheduleShiftStart { get; set; }
        public DateTime? ScheduleShiftEnd { get; set; }
        public string Title { get; set; }

        public int? EmployeeStatus { get; set; }
        public int? Status { get; set; }

        /// <summary>
        /// EmployeeSort is a plain int, so it is 0 when unset, unlike the nullable ids above.
        /// </summary>
        public int EmployeeSort { get; set; }

        /// <summary>
        /// These flags are not nullable, so each reads false unless set.
        /// </summary>
        public bool CanEnterTime { get; set; }
        public bool CanEnterStatus { get; set; }
        public bool IsMine { get; set; }
        public bool ShowSwap { get; set; }
        public bool ShowExtraData { get; set; }
        public int? ClientConfirmed { get; set; }

        public double? TimeEmployeeHours { get; set; }
        public double? TimeHours { get; set; }
        /// <summary>
        /// Time entries for this event, each a SimpleTime. The list is null until assigned.
        /// </summary>
        public IList<SimpleTime> TimeEntries { get; set; }
        public string Note { get; set; }
        public int? MemberStatus { get; set; }

        /// <summary>
        /// Typed as object, so Extra can hold a value of any shape.
        /// </summary>
        public object Extra { get; set; }
        public DateTime? LocalUpdated { get; set; }
        public VirtualMeeting Meeting { get; set; }
        public DateTime? ClockOn { get; set; }
        public DateTime? ClockOff { get; set; }

        public string ClockLocation { get; set; }
        public string ClockClient { get; set; }
    }
    /// <summary>
    /// Every count is nullable, so an unset tally stays null rather than 0.
    /// </summary>
    public class EventCounts
    {
        public int? Total { get; set; }     
        public int? Scheduled { get; set; }
        public int? Filled { get; set; }
        public int? CancelledOrVoid { get; set; }
        public int? Completed { get; set; }
        public int? InProgress { get; set; }
    }
}
