/*
 * The result of checking an employee against a swap shift: availability details and pass or fail
 * flags for each scheduling rule.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public interface ISwapEmployeeAvail
    {
        string AvailSource { get; }
        string AvailTimes { get; }
        bool IsAvailOk { get; }
        /// <summary>
        /// ShiftOverlapMinutes gives the amount of overlap as a number, alongside the bool checks.
        /// </summary>
        int ShiftOverlapMinutes { get; }
        bool IsShiftOk { get; }
        bool IsShiftDowntimeOk { get; }
        bool IsShiftGapsOk { get; }
        bool IsHoursPerDayOk { get; }
        bool IsHoursPerWeekOk { get; }
        bool IsDaysPerWeekOk { get; }
        bool IsShiftsPerDayOk { get; }
        /// <summary>
        /// Only Styles and IsConsecHoursOk are settable, so a consumer can adjust them after the
        /// other checks are fixed.
        /// </summary>
        IList<ClientStyle> Styles { get; set; }
        bool IsConsecHoursOk { get; set; }
    }
}
