/*
 * A quota type with a title, an external id and its leave codes.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public interface IQuotaType
    {
        int? Id { get; set; }
        int? EnterpriseId { get; set; }
        string Title { get; set; }
        string ExternalId { get; set; }
        List<IQuotaCode> Codes { get; set; }
        /// <summary>
        /// CodesDisplay is settable on its own, so the interface does not keep it in step with
        /// Codes.
        /// </summary>
        string CodesDisplay { get; set; }
    }
}
