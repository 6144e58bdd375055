/*
 * Usage figures for one enterprise over a From–To range, with a sample count and employee and
 * location averages.
 */
namespace TeamWork.Core.Models
{
    public class EnterpriseUsage
    {
        public int EnterpriseId { get; set; }

        public string Name { get; set; }

        public string Folder { get; set; }

        public DateTime From { get; set; }

        public DateTime To { get; set; }

        /// <summary>
        /// Counts both end days and ignores the time of day: From at 08:00 and To at 01:00 two days
        /// later gives 2 + 1 = 3, and a To one day before From gives 0.
        /// </summary>
        public int Days { get { return (int)(To.Date - From.Date).TotalDays + 1; } }

        public int Samples { get; set; }

        public double EmployeeAverage { get; set; }

        public double LocationAverage { get; set; }
    }
}
