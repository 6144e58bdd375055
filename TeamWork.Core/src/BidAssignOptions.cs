/*
 * Options bag of nullable ids and flags for bid assignment, with no logic of its own.
 */
namespace TeamWork.Core
{
    public class BidAssignOptions
    {
        public int? TargetEmpId { get; set; }
        public int? LastGroupId { get; set; }
        public bool ProcessHigherRanks { get; set; }
        public bool ForceAssignment { get; set; }
        public bool ContinueWhenUnassigned { get; set; }
    }

}
