/*
 * A local shift, with nullable ids, dates, break times, hours and swap fields.
 */
using System;

namespace TeamWork.Core
{
    public interface ILocalShift
    {
        int? Id { get; set; }
        /// <summary>
        /// EnterpriseId and EmployeeId are read-only, while the local and business ids are
        /// settable.
        /// </summary>
        int? EnterpriseId { get; }
        int? BusinessId { get; set; }
        int? ScheduleId { get; set; }
        int? LocalEmployeeId { get; set; }
        int? EmployeeId { get; }
        DateTime? Date { get; set; }
        DateTime? ShiftStart { get; set; }
        DateTime? ShiftEnd { get; set; }
        Byte? InactiveCode { get; set; }
        /// <summary>
        /// IsSwapping is a short and SwappingToId is a separate nullable id, so callers must set
        /// them independently.
        /// </summary>
        short? IsSwapping { get; set; }
        float? Hours { get; set; }
        int? LocalStationId { get; set; }
        int? StationId { get; set; }
        int? SwappingToId { get; set; }
        DateTime? BreakStart { get; set; }
        DateTime? BreakEnd { get; set; }
    }
}
