/*
 * Implements IQuotaCode with optional quota and leave-type ids and a leave code string.
 */
namespace TeamWork.Core
{
    public class QuotaCode : IQuotaCode
    {
        public int? Id { get; set; }
        public int? QuotaId { get; set; }
        public int? LeaveTypeId { get; set; }
        public string LeaveCode { get; set; }
    }
}
