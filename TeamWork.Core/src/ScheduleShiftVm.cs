/*
 * A view model that carries permission flags for one shift's actions, a flag for showing the
 * location, and a message.
 */
namespace TeamWork.Core
{
    public class ScheduleShiftVm
    {
        public bool CanAdd { get; set; }
        public bool CanEdit { get; set; }
        public bool CanAssign { get; set; }
        public bool CanOverride { get; set; }
        public bool CanDelete { get; set; }
        public bool CanSplit { get; set; }

        public bool ShowLocation { get; set; }

        public string Message { get; set; }
    }
}
