/*
 * Holds the totals for one day on top of the identity fields from BaseDayValues. There are two
 * parallel sets of measures: item count, hours, cost and pay, plus a single DataValue. AddDayValue
 * adds another instance's measures into this one. GetEmptyCopy gives a zeroed instance with the
 * same identity, so a caller can start a new running total for the same day and owner. HoursPerDay
 * is a separate eight-slot list that is built on first read.
 */
using TeamWork.Core.Enums;

namespace TeamWork.Core
{
    public class DayValues : BaseDayValues
    {

        /// <summary>
        /// Backing list for HoursPerDay; it stays null until the getter first runs.
        /// </summary>
        private List<double> _HoursPerDay;

        public double ItemCount { get; set; }

        public double Hours { get; set; }

        public double Cost { get; set; }

        public double Pay { get; set; }

        public double DataValue { get; set; }

        public double ItemCount2 { get; set; }

        public double Hours2 { get; set; }

        public double Cost2 { get; set; }

        public double Pay2 { get; set; }

        /// <summary>
        /// Value for a particular day of the week.
        /// Remember: 0 = Monday = first week day
        /// </summary>
        public List<double> HoursPerDay
        {
            get
            {
                // Built on first read with eight zeroes: indexes 0 to 6 run Monday to Sunday, and
                // index 7 is the holiday slot. Later reads return the same list instance, and
                // there is no setter, so callers write into the slots directly.
                if (_HoursPerDay == null)
                {
                    _HoursPerDay = new List<double>();
                    // Monday
                    _HoursPerDay.Add(0);
                    // Tuesday
                    _HoursPerDay.Add(0);
                    // Wednesday
                    _HoursPerDay.Add(0);
                    // Thursday
                    _HoursPerDay.Add(0);
                    // Friday
                    _HoursPerDay.Add(0);
                    // Saturday
                    _HoursPerDay.Add(0);
                    // Sunday
                    _HoursPerDay.Add(0);
                    // Holiday
                    _HoursPerDay.Add(0);
                }
                return _HoursPerDay;
            }
        }

        /// <summary>
        /// Adds all nine numeric measures of vals into this instance. HoursPerDay and the identity
        /// fields are not touched. A null vals throws NullReferenceException.
        /// </summary>
        public void AddDayValue(DayValues vals)
        {
            ItemCount += vals.ItemCount;
            Hours += vals.Hours;
            Cost += vals.Cost;
            Pay += vals.Pay;
            DataValue += vals.DataValue;

            ItemCount2 += vals.ItemCount2;
            Hours2 += vals.Hours2;
            Cost2 += vals.Cost2;
            Pay2 += vals.Pay2;
        }

        /// <summary>
        /// Returns a copy of the object with no values.
        /// </summary>
        /// <returns></returns>
        public DayValues GetEmptyCopy()
        {
            // HoursPerDay is not copied, so the new instance builds its own zeroed eight-slot list
            // on first access.
            DayValues vals = new DayValues();

            vals.EnterpriseId = this.EnterpriseId;
            vals.EnterpriseName = this.EnterpriseName;
            vals.BusinessId = this.BusinessId;
            vals.BusinessName = this.BusinessName;
            vals.StationId = this.StationId;
            vals.StationName = this.StationName;
            vals.ClientId = this.ClientId;
            vals.ClientFullName = this.ClientFullName;
            vals.EmployeeId = this.EmployeeId;
            vals.Date = this.Date;
            vals.DayId = this.DayId;
            vals.DataTypeId = this.DataTypeId;
            vals.DataTypeName = this.DataTypeName;

            return vals;
        }
    }
}
