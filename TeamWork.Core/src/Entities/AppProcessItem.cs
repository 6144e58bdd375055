/*
 * Item under a process header, linked by HeaderId; Id and ItemId are object-typed, so readers must
 * cast whatever key they hold.
 */
namespace TeamWork.Core.Entities
{
    public class AppProcessItem
    {
        public object? Id { get; set; }
        public int? HeaderId { get; set; }
        public object? ItemId { get; set; }
        public int? ItemType { get; set; }
        public DateTime? UTCTimeStamp { get; set; }
        public int? Status { get; set; }
        public string? Note { get; set; }
    }
}
