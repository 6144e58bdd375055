/*
 * Read-only totals for a pay period: counts of entries and their states, hour sums and calculated
 * hour breakdowns.
 */
namespace TeamWork.Core
{
    public interface IPayPeriodTotal
    {
        /// <summary>
        /// Approved, Locked, EnterpriseLocked, Errors, Voids, Open and CalcedCount are integer
        /// counts. Location, by contrast, is a bool.
        /// </summary>
        int Approved { get; }
        double BillableHours { get; }
        int Employees { get; }
        int Entries { get; }
        int Id { get; }
        double LeaveHours { get; }
        double UnpaidLeaveHours { get; }
        bool Location { get; }
        int Locked { get; }
        int EnterpriseLocked { get; }
        string Name { get; }
        double PaidHours { get; }
        double UnpaidHours { get; }
        double TotalHours { get; }
        int Errors { get; }
        int Voids { get; }
        int Open { get; }
        int CalcedCount { get; }
        /// <summary>
        /// The Calced hour totals are decimal while the other hour totals are double, so mixing
        /// them needs explicit conversion. Nothing here links CalcedTotalHours to the other Calced
        /// values.
        /// </summary>
        decimal CalcedRegularHours { get; }
        decimal CalcedOverTimeHours { get; }
        decimal CalcedPremiumHours { get; }
        decimal CalcedLeaveHours { get; }
        decimal CalcedHolidayHours { get; }
        decimal CalcedUnPaidHours { get; }
        decimal CalcedBreakHours { get; }
        decimal CalcedRestBreakHours { get; }
        decimal CalcedTotalHours { get; }
    }
}
