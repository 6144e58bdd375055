/*
 * Union settings with two lists of project and task string pairs, a double-day code and a
 * start-of-day value.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class TalrorenUnionPolicy : PolicyComponent
    {
        public class ProjectTask
        {
            public string Project { get; set; }
            public string Task { get; set; }
        }

        /// <summary>
        /// SickCodes and DuplicateCodes share the ProjectTask shape, and both are created here, so
        /// they start empty rather than null.
        /// </summary>
        public TalrorenUnionPolicy()
        {
            DuplicateCodes = new List<ProjectTask>();
            SickCodes = new List<ProjectTask>();
        }

        public IList<ProjectTask> SickCodes { get; set; }

        public string DoubleDayCode { get; set; }

        public int? StartOfDay { get; set; }

        public IList<ProjectTask> DuplicateCodes { get; set; }
    }
}
