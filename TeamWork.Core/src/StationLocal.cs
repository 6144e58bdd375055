/*
 * Extends Station with a local id, priority and pay rate, and the id, name and code of the
 * business it belongs to.
 */
namespace TeamWork.Core
{
    public class StationLocal : Station
    {
        public int? LocalStationId { get; set; }
        public float? LocalPriority { get; set; }
        public decimal? LocalPayRate { get; set; }
        public int? BusinessId { get; set; }
        public string BusinessName { get; set; }
        public string BusinessCode { get; set; }
    }
}
