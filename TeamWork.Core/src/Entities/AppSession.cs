/*
 * Session record linking a SessionId to business, user and enterprise ids, with start, end and
 * last-accessed times.
 */
namespace TeamWork.Core.Entities
{
    public class AppSession
    {
        public int? Id { get; set; }
        public string? SessionId { get; set; }
        public int? BusinessId { get; set; }
        public string? UserType { get; set; }
        public int? SystemUserId { get; set; }
        public int? UserId { get; set; }
        public int? LocalEmployeeId { get; set; }
        public DateTime? Started { get; set; }
        public DateTime? Ended { get; set; }
        public string? XmlDoc { get; set; }
        public DateTime? LastAccessed { get; set; }
        /// <summary>
        /// IsActive is a nullable byte, not a bool, holding 0 to 255.
        /// </summary>
        public byte? IsActive { get; set; }
        public int? EnterpriseId { get; set; }
    }
}
