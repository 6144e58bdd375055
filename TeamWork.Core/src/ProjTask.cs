/*
 * Describes a task within a project, carrying both ids and both codes, a name and notes. It also
 * holds AllowClock and AllowCard, leave, billable, paid, break and overtime exclusion flags, an
 * enabled flag and an optional style id.
 */
namespace TeamWork.Core
{
    public class ProjTask
    {
        public int ProjectId { get; set; }
        public string ProjectCode { get; set; }
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public bool AllowClock { get; set; }
        public bool AllowCard { get; set; }
        public bool IsLeave { get; set; }
        public bool IsBillable { get; set; }
        public bool IsPaid { get; set; }
        public bool IsBreak { get; set; }
        public bool IsOvertimeExcluded { get; set; }
        public bool Enabled { get; set; }
        public int? StyleId { get; set; }
    }
}
