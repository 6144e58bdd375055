/*
 * A flat set of nullable switches for what an employee may edit on their own time records and when
 * notes or reasons are enforced. There is no constructor setting defaults, so every property
 * starts null, which stays distinct from an explicit false or zero.
 */
namespace TeamWork.Core.EmpPolicies
{
    public class EmpTimeEditPolicy : PolicyComponent
    {
        public bool? Enabled { get; set; }
        public bool? AllowSplit { get; set; }
        public bool? EditClockTime { get; set; }
        public bool? EditClockPTA { get; set; }
        public bool? EditCard { get; set; }
        public bool? EditLeaveTime { get; set; }
        public bool? EditLeavePTA { get; set; }
        public bool? AllowMarkError { get; set; }
        public bool? AllowClearError { get; set; }
        public bool? AllowMarkVoid { get; set; }
        public bool? EnforceLeaveNote { get; set; }
        public bool? EnforceNote { get; set; }
        public bool? EnforceTimeReason { get; set; }
        /// <summary>
        /// The Note* integers are plain values with no range check in this class, and null means
        /// not set.
        /// </summary>
        public int? NoteEarlyIn { get; set; }
        public int? NoteEarlyOut { get; set; }
        public int? NoteLateIn { get; set; }
        public int? NoteLateOut { get; set; }
        public bool? EditLocation { get; set; }
        public int? NoteClockLengthMinutes { get; set; }
    }
}
