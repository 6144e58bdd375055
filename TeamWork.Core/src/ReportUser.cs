/*
 * Pairs an optional id and name with nullable edit and view rights, plus location and report names
 * and an Enterprise flag.
 */
namespace TeamWork.Core
{
    public class ReportUser
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public bool? Edit { get; set; }
        public bool? View { get; set; }

        public string LocationName { get; set; }
        public string ReportName { get; set; }
        public bool Enterprise { get; set; }
    }
}
