/*
 * One time exception: optional id, points and minutes, message, type and status text, and flags
 * for whether it can be voided or confirmed.
 */
namespace TeamWork.Core.Time
{
    public class TimeException
    {
        public int? Id { get; set; }

        public decimal? Points { get; set; }

        public float? Minutes { get; set; }

        public string Message { get; set; }

        public string Type { get; set; }

        public string Status { get; set; }

        public bool CanVoid { get; set; }

        public bool CanConfirm { get; set; }
    }

}
