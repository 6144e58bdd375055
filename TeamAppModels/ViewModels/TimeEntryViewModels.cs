using System.ComponentModel.DataAnnotations;
using TeamWork.Core;
using TeamWork.Modules.Time.UI;
using TimeEntryEntity = TeamWork.Modules.Time.UI.TimeEntryEntity;

namespace TeamApp.Models.ViewModels
{
    /// <summary>
    /// What the time editor needs to add an entry: the entry to start from, the lists to pick from
    /// and which parts to show.
    /// </summary>
    public class TimeEditorAddViewModel
    {
        public TimeEntryEntity Entry { get; set; } = new TimeEntryEntity();
        public bool CanEdit { get; set; }
        public bool ShowLocations { get; set; }
        public bool ShowActivities { get; set; }
        public bool ShowSchedule { get; set; }
        public List<Choice> Locations { get; set; } = new List<Choice>();
        public List<Choice> ProjectTasks { get; set; } = new List<Choice>();
        public List<ChoiceCode> Activities { get; set; } = new List<ChoiceCode>();
        public List<TimeEditorShift> Shifts { get; set; } = new List<TimeEditorShift>();
    }

    /// <summary>
    /// A scheduled shift the time editor can copy its times from.
    /// </summary>
    public class TimeEditorShift
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public float Hours { get; set; }
    }

    /// <summary>
    /// A time entry as the time editor form edits and sends it; the form requires its start and end
    /// times.
    /// </summary>
    public class TimeEntryFormModel : TimeEntryEntity, IValidatableObject
    {
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (On == null)
                yield return new ValidationResult("The Start Time field is required.", new[] { nameof(On) });
            if (Off == null)
                yield return new ValidationResult("The End Time field is required.", new[] { nameof(Off) });
        }
    }

    /// <summary>
    /// A saved time entry with the editor configuration for it.
    /// </summary>
    public class GetTimeEntryResponse
    {
        public TimeEntryEntity TimeEntry { get; set; }
        public TimeEditConfig Config { get; set; }
    }

    /// <summary>
    /// What opens the time editor: the card's date, and the entry's id when an entry is edited (no
    /// id starts a new entry on that date).
    /// </summary>
    public class TimeEditorInitViewModel
    {
        public DateTime CardDate { get; set; }
        public int? Id { get; set; }
    }
}
