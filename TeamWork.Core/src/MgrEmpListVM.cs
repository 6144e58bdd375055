/*
 * Flags for a list: whether adding is allowed, and whether crew and location are shown.
 */
namespace TeamWork.Core
{
    public class MgrEmpListVM
    {
        public bool CanAdd { get; set; }

        public bool ShowCrew { get; set; }

        public bool ShowLocation { get; set; }
    }

}
