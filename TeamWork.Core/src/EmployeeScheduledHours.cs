/*
 * Carries one employee's scheduling totals: two ids, a name, hours scheduled overall and per day,
 * and float limits on maximum, minimum and per-day hours.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class EmployeeScheduledHours
    {
        public int LocalEmployeeId { get; set; }
        public int EmployeeId { get; set; }
        public string FullName { get; set; }

        public double HoursScheduled { get; set; }
        public List<double> HoursScheduledDay { get; set; }
        public float MaxHours { get; set; }
        public float MinHours { get; set; }
        public float MaxHoursPerDay { get; set; }
    }
}
