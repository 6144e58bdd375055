/*
 * Pay categories numbered 0 to 7, in declaration order.
 */
namespace TeamWork.Core
{
    public enum Category
    {
        Regular = 0,
        OverTime = 1,
        Premium = 2,
        Leave = 3,
        Break = 4,
        Holiday = 5,
        UnPaid = 6,
        RestBreak = 7
    }
}
