/*
 * Describes a pay group and its pay schedule. PayGroup keeps the schedule both as a Definition
 * string with a GroupType number and as four optional shape objects. These are weekly with a
 * weekday, bi-weekly with a weekday and a start date, bi-monthly with two day numbers, and monthly
 * with one. PayGroupDefinition is a separate flat form with a PayGroupType, a day of week, two
 * days of the month and a date.
 */
namespace TeamWork.Core.Time
{
    using System;

    public class PayGroup
    {

        public int? Id { get; set; }

        public string Name { get; set; }

        public short? Status{ get; set; }

        public string Description { get; set; }

        public int? EmployeeType { get; set; }

        public string Note { get; set; }

        public string Definition { get; set; }

        public int? GroupType { get; set; }

        public PayGroupWeekly Weekly { get; set; }

        public PayGroupBiWeekly BiWeekly { get; set; }

        public PayGroupBiMonthly BiMonthly { get; set; }

        public PayGroupMonthly Monthly { get; set; }
    }

    public class PayGroupDefinition
    {
        public PayGroupType? Type { get; set; }

        /// <summary>
        /// This is an int, unlike the DayOfWeek enum used by the weekly and bi-weekly classes.
        /// </summary>
        public int? DayOfWeek { get; set; }

        public int? FirstDayOfMonth { get; set; }

        public int? SecondDayOfMonth { get; set; }

        public DateTime? Date { get; set; }
    }

    public class PayGroupWeekly
    {
        public DayOfWeek? WeekDay { get; set; }
    }

    public class PayGroupBiWeekly
    {
        public DayOfWeek? WeekDay { get; set; }

        public DateTime? Start { get; set; }
    }

    public class PayGroupBiMonthly
    {
        public int? First { get; set; }

        public int? Second { get; set; }
    }

    public class PayGroupMonthly
    {
        public int? FirstDay { get; set; }
    }
}
