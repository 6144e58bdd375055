/*
 * Pages an employee can land on, with fixed values 0 to 9, so reordering changes nothing.
 */
namespace TeamWork.Core
{
    public enum EmployeeHomePageType
    {
        Home = 0,
        Calendar = 1,
        Clock = 2,
        Card = 3,
        Swapboard = 4,
        Schedule = 5,
        Bidding = 6,
        Events = 7,
        ClockQR = 8,
        CardHours = 9
    }
}
