/*
 * Shapes a time card. TimeCard holds TimeCardDay items for each date, plus TimeCardTotal groups
 * for shifts and for entries. Each group has a string key, a total and per-date TimeCardDayEntity
 * rows that hold BaseValue lists. The constructors create empty lists so callers can add items
 * without null checks.
 */
namespace TeamWork.Core
{
    public class TimeCard
    {
        public List<TimeCardDay>? Days { get; set; }

        public List<TimeCardTotal>? Shifts { get; set; }

        public List<TimeCardTotal>? Entries { get; set; }

        public double PlanTotal { get; set; }

        /// <summary>
        /// ActualTotal is a float while PlanTotal is a double, so the actual figure keeps only
        /// about seven significant digits.
        /// </summary>
        public float ActualTotal { get; set; }

        public TimeCard()
        {
            Days = new List<TimeCardDay>();
            Shifts = new List<TimeCardTotal>();
            Entries = new List<TimeCardTotal>();
        }
    }

    public class TimeCardDay
    {
        public DateTime CardDate { get; set; }

        public bool CanAdd { get; set; }

        public List<BaseValue> Shifts { get; set; }

        public List<BaseValue> Entries { get; set; }

        public double PlanTotal { get; set; }

        public float ActualTotal { get; set; }

        public TimeCardDay()
        {
            Shifts = new List<BaseValue>();
            Entries = new List<BaseValue>();
        }
    }

    public class TimeCardTotal
    {
        public string Key { get; set; }

        public double Total { get; set; }

        public List<TimeCardDayEntity> Entities { get; set; }

        public TimeCardTotal()
        {
            // Total starts at zero and the Entities list starts empty; nothing here keeps Total in
            // step with the entities.
            Total = 0;
            Entities = new List<TimeCardDayEntity>();
        }
    }

    public class TimeCardDayEntity
    {
        public DateTime CardDate { get; set; }

        public bool CanAdd { get; set; }

        /// <summary>
        /// TimeCardDayEntity has no constructor, so Entity stays null until a caller assigns a
        /// list.
        /// </summary>
        public List<BaseValue> Entity { get; set; }
    }
}
