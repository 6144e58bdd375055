/*
 * Kinds of employee time block, numbered 0 to 5.
 */
namespace TeamWork.Core
{
    public enum EmpTimeBlockType
    {
        Shift = 0,
        TimeEntry = 1,
        LeaveDay = 2,
        Unavail = 3,
        Avail = 4,
        Status = 5
    }
}
