/*
 * Attendance codes as an enum. Every member has an explicit numeric code, so stored values depend
 * on those numbers and not on declaration order.
 */
namespace TeamWork.Core
{
    public enum AttendanceType
    {
        EarlyIn = 205,
        LateIn = 201,
        EarlyOut = 215,
        LateOut = 210,
        BreakEarlyIn = 232,
        BreakLateIn = 231,
        BreakEarlyOut = 234,
        BreakLateOut = 233,
        BreakLong = 237,
        BreakShort = 235,
        BreakCount = 239,
        NotScheduled = 221,
        Absent = 220,
        Manual = 299,
        Import = 250,
        Balance = 260,
        Adjustment = 261,
        StillOn = 262,
        TimeInGap = 263,
        TooMuchTime = 264,
    }
}
