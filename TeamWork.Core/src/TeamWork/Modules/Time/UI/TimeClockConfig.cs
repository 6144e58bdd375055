using System;
using System.Collections.Generic;

namespace TeamWork.Modules.Time.UI
{
    /// <summary>
    /// Settings for a clock-in or clock-out screen: a reason picker, a notes field, an on/off
    /// state, a custom message toggle and the related time entries.
    /// </summary>
    public class TimeClockConfig : TimeConfigBase
    {
        public UIList Reason { get; set; }
        public UIItem Notes { get; set; }
        public Boolean IsOn { get; set; }
        public bool ShowCustomMessage { get; set; }

        public List<TimeEntryEntity> Entries { get; set; }

        /// <summary>
        /// Reason, Notes and Entries start empty rather than null.
        /// </summary>
        public TimeClockConfig()
        {
            Reason = new UIList();
            Notes = new UIItem();
            Entries = new List<TimeEntryEntity>();
        }

    }
}
