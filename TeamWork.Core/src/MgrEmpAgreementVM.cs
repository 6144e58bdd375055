/*
 * Holds three BaseItem lists: policies, agreements and positions.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class MgrEmpAgreementVM
    {
        public List<BaseItem> Policies { get; set; }

        public List<BaseItem> Agreements { get; set; }

        public List<BaseItem> Positions { get; set; }
    }

}
