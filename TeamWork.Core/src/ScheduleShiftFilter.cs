using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TeamWork.Core
{
    /// <summary>
    /// Shift query for schedules. Every member left null or false does not restrict the result.
    /// </summary>
    public class ScheduleShiftFilter : BaseShiftFilter
    {
        public ScheduleShiftFilter()
        {
        }

        /// <summary>
        /// ScheduleId and ScheduleIdList are separate members, so they can be set independently.
        /// </summary>
        public int? ScheduleId { get; set; }
        public List<int> ScheduleIdList { get; set; }

        // DayIdList Note
        // If only 1 DayId is listed, assume that the user meant the beginning day.
        // If more than 1 is defined, ignore those with user defined dates.
        public List<int> DayIdList { get; set; }

        // Callers responsibility to set next day correctly before calling.

        public DateTime? DateMin { get; set; }
        /// <summary>
        /// Applies to the shift's own dates. For employee assignment dates, use DateMinEmployee and
        /// DateMaxEmployee.
        /// </summary>
        public DateTime? DateMax { get; set; }

        // This is the ability to find employee work or positions that start-end between these dates. 
        // The start-end of the shift remains the same.
        public DateTime? DateMinEmployee { get; set; }
        public DateTime? DateMaxEmployee { get; set; }

        public DateTime? ShiftStartMinUTC { get; set; } // Date part is ignored.
        /// <summary>
        /// Only the start bound has its date part ignored. ShiftEndMinUTC and ShiftEndMaxUTC are
        /// UTC values.
        /// </summary>
        public DateTime? ShiftEndMinUTC { get; set; }
        public DateTime? ShiftEndMaxUTC { get; set; }

        public List<string> ExternalIdList { get; set; }

        public bool? IsOnSwapboard { get; set; }
        public bool? IsOnBidboard { get; set; }
        /// <summary>
        /// An int id rather than a bool, unlike the neighbouring board flags.
        /// </summary>
        public int? IsOnSwapboardOrDirectedToMe { get; set; }
        public bool? IsSwapPending { get; set; }

        public int? LimitToEmployeeSkills { get; set; }

        public bool? IsEmpApproved { get; set; }

        public int? EmployeesAtBusinessId { get; set; }

        /// <summary>
        /// A plain bool paired with EmployeesAtBusinessId. It defaults to false.
        /// </summary>
        public bool EmployeesAtBusinessPlusEmpties { get; set; }

        public int? SkilledAtStationId { get; set; }

        public int? EmployeesAtLeaveCalendar { get; set; }

        public int? RouteClientId { get; set; }
        /// <summary>
        /// Still serialised and settable, but marked Obsolete, so any use produces a compiler
        /// warning.
        /// </summary>
        [Obsolete]
        public bool UseLaborStandards { get; set; }
        public int? BidBoardId { get; set; }
        public int? TourId { get; set; }

        /// <summary>
        /// EventAsShift, EventAsTask, ZeroEvents, OverMidnight and ShowBreaks are plain bools that
        /// default to false.
        /// </summary>
        public bool EventAsShift { get; set; }
        public bool EventAsTask { get; set; }

        public bool ZeroEvents { get; set; }

        public bool OverMidnight { get; set; }

        public bool ShowBreaks { get; set; }
    }
}
