/*
 * Describes one process run for an enterprise, with event id, name, type, status, note and
 * nullable start and end times.
 */
namespace TeamWork.Core.Entities
{
    public class AppProcessHeader
    {
        public int? Id { get; set; }
        public int? EnterpriseId { get; set; }
        public int? AppEventId { get; set; }
        public string? ProcessName { get; set; }
        public int? ProcessType { get; set; }
        public DateTime? UTCStart { get; set; }
        public DateTime? UTCEnd { get; set; }
        public int? Status { get; set; }
        public string? Note { get; set; }
    }
}
