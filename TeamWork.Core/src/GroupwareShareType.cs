/*
 * Share types whose values sit in spaced bands (0, 1, 10, 100, 101, 200, 300, 400) rather than
 * running consecutively.
 */
namespace TeamWork.Core
{
    public enum GroupwareShareType
    {
        System = 0,
        Enterprise = 1,
        Location = 10,
        Employee = 100,
        EmployeeSkilledAtStation = 101,
        User = 200,
        Client = 300,
        TourBidCandidates = 400,
    }
}
