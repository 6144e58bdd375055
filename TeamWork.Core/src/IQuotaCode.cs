/*
 * A leave code tied to a quota and a leave type.
 */
namespace TeamWork.Core
{
    public interface IQuotaCode
    {
        int? Id { get; set; }
        int? QuotaId { get; set; }
        int? LeaveTypeId { get; set; }
        string LeaveCode { get; set; }
    }
}
