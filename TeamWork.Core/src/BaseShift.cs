/*
 * Shift record: ids, the location, station, client and employee names shown with it, start and end
 * times, an optional break, hours and two flags; SwapShift and TradeOfferVM extend it.
 */
namespace TeamWork.Core
{
    /// <summary>
    /// A shift as the employee sees it.
    /// </summary>
    public class BaseShift
    {
        public int Id { get; set; }
        public int? SchId { get; set; }
        public int? LocId { get; set; }
        public string LocName { get; set; }
        public string StnName { get; set; }
        public string CliName { get; set; }
        public string EmpName { get; set; }
        public string Title { get; set; }
        public string ShiftGroup { get; set; }
        public string Notes { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public DateTime? BreakStart { get; set; }
        public DateTime? BreakEnd { get; set; }
        /// <summary>
        /// Stored apart from Start and End; nothing here keeps them in agreement.
        /// </summary>
        public double Hours { get; set; }
        public bool IsEnabled { get; set; }
        public bool EmpApproved { get; set; }
    }
}
