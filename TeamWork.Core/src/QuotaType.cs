/*
 * Implements IQuotaType as plain data. Codes, CodeIds and CodesDisplay are separate settable
 * properties; none is derived from another, and each starts null.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class QuotaType : IQuotaType
    {
        public int? Id { get; set; }
        public int? EnterpriseId { get; set; }
        public string Title { get; set; }
        public string ExternalId { get; set; }

        public List<IQuotaCode> Codes { get; set; }
        public List<int> CodeIds { get; set; }
        public string CodesDisplay { get; set; }
    }
}
