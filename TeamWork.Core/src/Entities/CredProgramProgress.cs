/*
 * Employee's progress toward one program goal, keyed by ProgramId, GoalId and EmployeeId, with an
 * optional credential list.
 */
namespace TeamWork.Core.Entities
{
    public class CredProgramProgress
    {
        public int? ProgramId { get; set; }
        public int? GoalId { get; set; }
        public int? EmployeeId { get; set; }
        public string? FullName { get; set; }
        public decimal? Units { get; set; }
        public decimal? Hours { get; set; }
        public int? Count { get; set; }
        /// <summary>
        /// Remaining and percent values are plain settable fields; nothing here derives them from
        /// Units, Hours or Count.
        /// </summary>
        public decimal? UnitsRemaining { get; set; }
        public decimal? HoursRemaining { get; set; }
        public int? CountRemaining { get; set; }
        public decimal? UnitsPercent { get; set; }
        public decimal? HoursPercent { get; set; }
        public decimal? CountPercent { get; set; }
        // ==========
        public List<EmployeeCredential>? EmpCredentials { get; set; }
        // ==========
    }
}
