/*
 * Identifies a saved favorite report by enterprise, business and item ids, with page, name,
 * context, source label and report type as strings.
 */
namespace TeamWork.Core
{
    public class ReportFav
    {
        public int EnterpriseId { get; set; }
        public int BusinessId { get; set; }
        public int ItemId { get; set; }
        public string Page { get; set; }
        public string Name { get; set; }
        public string Context { get; set; }
        public string SourceLabel { get; set; }
        public string ReportType { get; set; }
    }
}
