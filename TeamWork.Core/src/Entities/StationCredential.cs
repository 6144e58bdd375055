/*
 * Links a credential to a station within an enterprise, holding the link's own id and creation
 * time beside the credential's name, code, type and external id and the station's name and
 * external id.
 */
using System;

namespace TeamWork.Core.Entities
{
    public class StationCredential
    {
        public int? Id { get; set; }
        public int? CredentialId { get; set; }
        public DateTime? Created { get; set; }
        public int? EnterpriseId { get; set; }
        public int? StationId { get; set; }
        public string CredName { get; set; }
        public string CredentialCode { get; set; }
        public string CredentialType { get; set; }
        public string CredentialExternalId { get; set; }
        public string StnName { get; set; }
        public string StationExternalId { get; set; }
    }


}
