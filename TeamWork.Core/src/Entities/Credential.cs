/*
 * Credential definition owned by a business and an enterprise, with code, name, type, folder,
 * effective months, units and hours, plus optional prerequisite and station lists.
 */
namespace TeamWork.Core.Entities
{
    public class Credential
    {
        public int? CredentialId { get; set; }
        public int? BusinessId { get; set; }
        public string? Folder { get; set; }
        public string? Code { get; set; }
        public string? Name { get; set; }
        public string? Type { get; set; }
        public string? Notes { get; set; }
        /// <summary>
        /// EffectiveMonths is a byte, so it holds 0 to 255 months.
        /// </summary>
        public byte? EffectiveMonths { get; set; }
        public int? EnterpriseId { get; set; }
        public string? ExternalId { get; set; }
        public string? PhysicalItem { get; set; }
        public bool? EmpAssign { get; set; }
        public decimal? Units { get; set; }
        public decimal? Hours { get; set; }
        // ==========
        public List<CredentialPreReq>? Prerequisites { get; set; }
        public List<StationCredential>? Stations { get; set; }
        // ==========
    }
}
