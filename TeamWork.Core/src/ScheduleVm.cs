/*
 * Holds two view models of permission and display flags: one for adding schedules, with the
 * locations to pick from, and one for acting on an existing schedule.
 */
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class ScheduleAddVm
    {
        public bool CanAdd { get; set; }
        public bool CanPublish { get; set; }
        public bool CanDelete { get; set; }
        public bool ShowLocation { get; set; }

        public List<BaseItem> Locations { get; set; }
        public bool ShowPlans { get; set; }
        public bool CanArchive { get; set; }
    }

    /// <summary>
    /// Unlike ScheduleAddVm, this one has approve and settings-edit flags and no location list.
    /// </summary>
    public class ScheduleVm
    {
        public bool CanEdit { get; set; }
        public bool CanDelete { get; set; }
        public bool CanArchive { get; set; }
        public bool CanPublish { get; set; }
        public bool CanApprove { get; set; }
        public bool CanEditSettings { get; set; }
        public bool ShowLocation { get; set; }
    }
}
