/*
 * Adds cross-account, crew and shift-group criteria to BaseReportFilter.
 */
namespace TeamWork.Core
{
    public class UserReportFilter : BaseReportFilter
    {
        public bool? CrossAccount { get; set; }
        public string Crew { get; set; }
        public string ShiftGroup { get; set; }
        /// <summary>
        /// Declared with new rather than override, so a non-empty Crew counts only through a
        /// UserReportFilter reference. A BaseReportFilter reference gets the base result, and
        /// ShiftGroup counts in neither.
        /// </summary>
        public new bool FilteredByEmployee
        {
            get
            { 
                if (base.FilteredByEmployee || !string.IsNullOrEmpty(Crew))
                    return true;
                else
                    return false;
            }
        }
    }
}
