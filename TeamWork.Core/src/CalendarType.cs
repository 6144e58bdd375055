namespace TeamWork.Core
{
    /// <summary>
    /// Negative values are the switched-off form of a positive kind: -1 pairs with Schedule (1) and
    /// -3 with Availability (3).
    /// </summary>
    public enum CalendarType
    {
        ScheduleDisabled=-1,
        Schedule=1,
        Time=2,
        Availability=3,
        AvailabilityOff=-3,
        DaysOff = 4,
        Events = 5,
        Tasks = 6,
        Appointments = 7,
        SwapCount = 8,
        SwapShift = 9,
        TradeShift = 10,
        BothSwapTradeShift = 11,
        TradeOffer = 12,
        HeadCount = 13,
        /// <summary>
        /// A work shift on the swapboard that can be claimed, and half of a split shift.
        /// </summary>
        WorkShift = 14,
        SplitShift = 15
    }
}
