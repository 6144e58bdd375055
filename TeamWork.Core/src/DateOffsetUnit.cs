/*
 * Date offset units. Year is 4, and no member has the value 3.
 */
namespace TeamWork.Core
{
    public enum DateOffsetUnit
    {
        Day = 0,
        Week = 1,
        Month = 2,
        Year =4
    }
}
