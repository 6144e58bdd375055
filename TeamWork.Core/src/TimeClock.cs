/*
 * Carries what a time-entry screen needs. TimeDependencies holds edit and visibility flags, choice
 * lists for locations, clients, project tasks and activities, the selected ids, a date window and
 * any issues. TimeClock adds clock-on state, reason choices, timesheet entries and a BioAuth
 * face-authentication status. Its copying constructor lets a TimeClock start from an existing
 * TimeDependencies.
 */
namespace TeamWork.Core
{
    public class TimeClock : TimeDependencies
    {
        public bool ShowCustomMessage { get; set; }

        public bool ShowMessages { get; set; }

        public bool ShowReasonNote { get; set; }

        public bool ShowReasonCode { get; set; }

        public List<Choice> Reasons { get; set; }

        public bool IsOn { get; set; }

        public DateTime? ClockOn { get; set; }

        public List<TimesheetEntry> Entries { get; set; }

        public bool AutoClock { get; set; }

        public BioAuth BioAuth { get; set; }

        /// <summary>
        /// Runs the base constructor, so the base lists start empty, but Reasons and Entries stay
        /// null. Only the copying constructor creates them, and BioAuth is left null by both.
        /// </summary>
        public TimeClock() : base()
        {
        }

        /// <summary>
        /// Copies the base settings from toCopy, then gives this clock its own empty Reasons and
        /// Entries lists.
        /// </summary>
        public TimeClock(TimeDependencies toCopy) : base(toCopy)
        {
            Reasons = new List<Choice>();
            Entries = new List<TimesheetEntry>();
        }
    }

    public class BioAuth
    {
        public bool Verified { get; set; }

        public bool FaceAuthOn { get; set; }
    }

    public class TimeDependencies
    {
        public bool CanEdit { get; set; }

        public bool ActivityRequired { get; set; }

        public bool ShowLocations { get; set; }

        public bool ShowActivities { get; set; }

        public bool ShowSchedule { get; set; }

        public List<Choice> Locations { get; set; }

        public List<Choice> Clients { get; set; }

        public List<Choice> ProjectTasks { get; set; }

        public List<ChoiceCode> Activities { get; set; }

        /// <summary>
        /// Shifts are kept as raw Newtonsoft.Json JObject values, not as typed objects, so readers
        /// must pick out the fields by name.
        /// </summary>
        public List<Newtonsoft.Json.Linq.JObject> Shifts { get; set; }

        public int? LocationId { get; set; }

        public int? ClientId { get; set; }
        
        public int? ProjectTaskId { get; set; }
        
        public string Activity { get; set; }

        public bool LocationPta { get; set; }

        public DateTime? MinDate { get; set; }

        public DateTime? MaxDate { get; set; }

        public bool HasIssues { get; set; }

        public List<BaseItem> Issues { get; set; }

        public TimeDependencies()
        {
            Locations = new List<Choice>();
            Clients = new List<Choice>();
            ProjectTasks = new List<Choice>();
            Activities = new List<ChoiceCode>();
            Shifts = new List<Newtonsoft.Json.Linq.JObject>();
            Issues = new List<BaseItem>();
        }

        /// <summary>
        /// Copies list references, not list contents. The new object and toCopy share the same
        /// Locations, Clients, ProjectTasks, Activities, Shifts and Issues lists, so adding to one
        /// shows in the other. A null toCopy throws NullReferenceException.
        /// </summary>
        public TimeDependencies(TimeDependencies toCopy)
        {
            this.CanEdit = toCopy.CanEdit;
            this.ActivityRequired = toCopy.ActivityRequired;
            this.ShowLocations = toCopy.ShowLocations;
            this.ShowActivities = toCopy.ShowActivities;
            this.ShowSchedule = toCopy.ShowSchedule;
            this.Locations = toCopy.Locations;
            this.ProjectTasks = toCopy.ProjectTasks;
            this.Activities = toCopy.Activities;
            this.Shifts = toCopy.Shifts;
            this.HasIssues = toCopy.HasIssues;
            this.Issues = toCopy.Issues;
            this.Clients = toCopy.Clients;
            this.LocationId = toCopy.LocationId;
            this.ClientId = toCopy.ClientId;
            this.ProjectTaskId = toCopy.ProjectTaskId;
            this.Activity = toCopy.Activity;
            this.LocationPta = toCopy.LocationPta;
            this.MinDate = toCopy.MinDate;
            this.MaxDate = toCopy.MaxDate;
        }
    }
}
