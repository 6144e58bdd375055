/*
 * Holds boolean switches for policy features and for edit, default, assign and clock rounding
 * options. Every flag starts false, and nothing links one switch to another.
 */
namespace TeamWork.Core
{
    public class PolicySettings
    {
        public bool Policy { get; set; }
        public bool Overtime { get; set; }
        public bool Time { get; set; }
        public bool Attendance { get; set; }
        public bool ShiftDiff { get; set; }
        public bool RestBreak { get; set; }

        public bool EditComponent { get; set; }
        public bool EditPolicies { get; set; }
        public bool DefaultPolicy { get; set; }
        public bool AssignPolicy { get; set; }
        public bool ClockRounding { get; set; }

    }
}
