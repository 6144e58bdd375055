/*
 * Holds the view state for editing MgrEmpSettings: permission flags saying what the current user
 * may save or edit, visibility flags for pay rate, password and attributes, label text for the
 * three range fields, and choice lists for crews, rotations, project tasks, activities and labor
 * pools.
 */
using System;
using System.Collections.Generic;

namespace TeamWork.Core
{
    public class MgrEmpSettingsVM
    {
        public bool CanSave { get; set; }
        public bool CanEditPersonal { get; set; }
        public bool CanEditSystemData { get; set; }
        public bool CanEditNote { get; set; }
        public bool CanEditCrew { get; set; }
        public bool CanEditContact { get; set; }
        public bool CanEditScheduleSettings { get; set; }
        public bool CanEditSwapSetting { get; set; }
        public bool CanEditTime { get; set; }
        public bool CanEditAttributes { get; set; }
        public bool CanEditPhotos { get; set; }

        public bool ShowAttributes { get; set; }

        public bool CanTerminate { get; set; }
        public bool CanDelete { get; set; }

        public bool ShowPayRate { get; set; }
        public bool ShowPassword { get; set; }
        /// <summary>
        /// Marked Obsolete, so any code that still reads or sets it gets a warning when built.
        /// </summary>
        [Obsolete]
		public bool ShowScheduleRange { get; set; }

        public string LabelRangeMaxHours { get; set; }
        public string LabelRangeMaxDays { get; set; }
        public string LabelRangeMaxShiftsPerDay { get; set; }

        public List<Choice> ListOfCrews { get; set; }
        public List<Choice> ListOfRotations { get; set; }
        public List<Choice> ListOfProjectTasks { get; set; }
        public List<ChoiceCode> ListOfActivities { get; set; }

        public List<Choice> ListOfLaborPools { get; set; }

        /// <summary>
        /// Creates all five choice lists empty, so a fresh instance never exposes a null list and
        /// callers can add choices directly.
        /// </summary>
        public MgrEmpSettingsVM()
        {
            ListOfCrews = new List<Choice>();
            ListOfRotations = new List<Choice>();
            ListOfProjectTasks = new List<Choice>();
            ListOfActivities = new List<ChoiceCode>();
            ListOfLaborPools = new List<Choice>();
        }
    }
}
