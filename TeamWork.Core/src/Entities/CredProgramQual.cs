/*
 * Links a credential to a program with Units, Hours and an EmpAssign flag, plus program and
 * credential names for display.
 */
namespace TeamWork.Core.Entities
{
    public class CredProgramQual
    {
        public int? Id { get; set; }
        public int? ProgramId { get; set; }
        public int? CredentialId { get; set; }
        public decimal? Units { get; set; }
        public decimal? Hours { get; set; }
        public bool? EmpAssign { get; set; }
        // ==========
        public string? ProgramName { get; set; }
        public string? CredName { get; set; }
        // ==========
    }
}
