/*
 * Approval outcomes with implicit values 0 to 4, so member order matters.
 */
namespace TeamWork.Core
{
    public enum EmployeeApprovalStatus
    {
        CanApprove,
        CantApprove,
        CanUnapprove,
        HasOpen,
        HasErrors
    }
}
