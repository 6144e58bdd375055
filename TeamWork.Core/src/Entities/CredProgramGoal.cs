/*
 * Goal within a program covering a From to To date range, with Units, Hours and Quals values plus
 * the program's name.
 */
namespace TeamWork.Core.Entities
{
    public class CredProgramGoal
    {
        public int? Id { get; set; }
        public int? ProgramId { get; set; }
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }
        public decimal? Units { get; set; }
        public decimal? Hours { get; set; }
        public int? Quals { get; set; }
        // ==========
        public string? ProgramName { get; set; }
        // ==========
    }
}
