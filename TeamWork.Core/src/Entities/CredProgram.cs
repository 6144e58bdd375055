/*
 * Credential program record for an enterprise that can carry its credential and goal lists; a null
 * list differs from an empty one.
 */
namespace TeamWork.Core.Entities
{
    public class CredProgram
    {
        public int? Id { get; set; }
        public int? EnterpriseId { get; set; }
        public string? Name { get; set; }
        public bool? Active { get; set; }
        // ==========
        public List<CredProgramQual>? Credentials { get; set; }
        public List<CredProgramGoal>? Goals { get; set; }
        // ==========
    }
}
