/*
 * Pairs a credential with one credential it requires, keeping both names alongside the ids.
 */
namespace TeamWork.Core.Entities
{
    public class CredentialPreReq
    {
        public int? PreReqId { get; set; }
        public int? CredentialId { get; set; }
        public int? ReqCredentialId { get; set; }
        public string? CredName { get; set; }
        public string? ReqName { get; set; }
    }
}
