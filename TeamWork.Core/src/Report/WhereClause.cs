namespace TeamWork.Core.Report
{
    using System.Collections.Generic;

    public class WhereClause
    {
        /// <summary>
        /// Name of the group of reports/search filters
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Filter fields of this group; each WhereField also holds a Value for its condition.
        /// </summary>
        public List<WhereField> Fields { get; set; }
    }
}
