/*
 * Flags for the availability sections: calendar, templates, overrides, leave and rotations. Most
 * sections have a separate show flag and edit flag.
 */
namespace TeamWork.Core
{
    public class MgrEmpAvailabilityVM
    {
        /// <summary>
        /// Has no initializer, but as a bool it starts false like the flags that are set
        /// explicitly.
        /// </summary>
        public bool ShowCalendar { get; set; }

        public bool ShowTemplates { get; set; } = false;

        public bool CanEditTemplates { get; set; } = false;

        public bool ShowOverrides { get; set; } = false;

        public bool CanEditOverrides { get; set; } = false;

        public bool ShowLeave { get; set; } = false;

        public bool CanEditLeave { get; set; } = false;

        public bool ShowRotations { get; set; } = false;

        public bool CanEditRotations { get; set; } = false;
    }

}
