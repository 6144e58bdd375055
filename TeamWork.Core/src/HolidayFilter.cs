/*
 * Holds optional criteria for selecting holidays by id, enterprise, business, employee, date
 * window, blackout flag and type. Two flags name a left or inner join to holiday calendars.
 */
using System;

namespace TeamWork.Core
{
    public class HolidayFilter
    {
        public int? Id { get; set; }
        public int? EnterpriseId { get; set; }
        public int? BusinessId { get; set; }
        public int? EmployeeId { get; set; }

        public DateTime? MinDate { get; set; }
        public DateTime? MaxDate { get; set; }

        public bool? IsBlackout { get; set; }
        public int? HolidayTypeId { get; set; }

        public bool GetHolidayCalendarLeftJoin { get; set; }
        public bool GetHolidayCalendarInnerJoin { get; set; }
        public int? HolidayCalendarId { get; set; }

    }
}
