/*
 * Describes a report package on top of BaseItem, pairing style, design, survey export and filter
 * ids with their names, and adds a description, a group name and runs.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class ReportPackage : BaseItem
    {
        public int StyleId { get; set; }
        public string StyleName { get; set; }
        public int DesignId { get; set; }
        public string DesignName { get; set; }
        public int SurveyExportId { get; set; }
        public string SurveyExportName { get; set; }
        public int FilterId { get; set; }
        public string FilterName { get; set; }
        public string Description { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// Never created here, so Runs stays null until a caller assigns a list.
        /// </summary>
        public List<ReportPackageRun> Runs { get; set; }
    }
}
