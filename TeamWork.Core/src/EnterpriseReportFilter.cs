/*
 * Extends BaseReportFilter with enterprise and folder ids, six business text fields and a business
 * id list. The list can be filled from a comma-separated string. FilterOnBusinessUDF reports
 * whether any business text field is set.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class EnterpriseReportFilter : BaseReportFilter
    {
        public int? EnterpriseId { get; set; }

        public int? FolderId { get; set; }

        /// <summary>
        /// Replaces the whole list with the result of ValueUtility.ConvertToList&lt;int&gt; on the
        /// given text, dropping any earlier entries.
        /// </summary>
        public void SetBusinessIdList(string csv)
        {
            this.BusinessIdList = ValueUtility.ConvertToList<int>(csv);
        }

        public string BusinessUDF1 { get; set; }
        public string BusinessUDF2 { get; set; }
        public string BusinessUDF3 { get; set; }
        public string BusinessUDF4 { get; set; }
        public string BusinessUDF5 { get; set; }
        public string BusinessUDF6 { get; set; }

        /// <summary>
        /// True when any of BusinessUDF1–6 is non-null and non-empty. Unlike the base FilteredBy
        /// flags, BusinessIdList is not considered.
        /// </summary>
        public bool FilterOnBusinessUDF 
        { 
            get {
                return (!string.IsNullOrEmpty(BusinessUDF1) ||
                    !string.IsNullOrEmpty(BusinessUDF2) ||
                    !string.IsNullOrEmpty(BusinessUDF3) ||
                    !string.IsNullOrEmpty(BusinessUDF4) ||
                    !string.IsNullOrEmpty(BusinessUDF5) ||
                    !string.IsNullOrEmpty(BusinessUDF6));
            } 
        }
        /// <summary>
        /// Public field that starts as an empty list and is replaced by SetBusinessIdList.
        /// </summary>
        public List<int> BusinessIdList = new List<int>();
    }
}
