/*
 * Correction states with implicit values 0 to 2, so reordering renumbers them.
 */
namespace TeamWork.Core
{
    public enum CorrectionStatus
    {
        NotAvailable,
        CanCorrect,
        InProgress
    }
}
