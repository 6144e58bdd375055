/*
 * Hour kinds. Some names match Category but have different values (Holiday 4 against 5, Break 5
 * against 4, RestBreak 9 against 7), so a cast between the two enums mismatches. Diff0 to Diff12
 * run from 10 to 22.
 */
namespace TeamWork.Core
{
    public enum HourType
    {
        Regular =0,
        OverTime = 1,
        Premium = 2,
        Leave = 3,
        Holiday = 4,
        Break=5,
        UnPaid = 6,
        Daily = 7,
        Weekly = 8,
        RestBreak = 9,
        Diff0 = 10,
        Diff1 = 11,
        Diff2 = 12,
        Diff3 = 13,
        Diff4 = 14,
        Diff5 = 15,
        Diff6 = 16,
        Diff7 = 17,
        Diff8 = 18,
        Diff9 = 19,
        Diff10 = 20,
        Diff11 = 21,
        Diff12 = 22
    }
}
