/*
 * Holiday settings made of four nullable values with no defaults, so each starts null.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class HolidayPolicy : PolicyComponent
    {
        public bool? UseLocation { get; set; }
        public int? CalendarId { get; set; }
        public bool? CodeRegularHours { get; set; }
        public bool? MarkTypeAsHoliday { get; set; }
    }
}
