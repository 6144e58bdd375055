/*
 * Adds flags for the shift list as a whole to the single-shift permissions: adding shifts from
 * several sources, running tools such as auto-fill, breaks, merging and mass updates, using the
 * swap board, and viewing compliance, coverage, totals and over/under figures. As a subclass it
 * also carries every flag and the message of ScheduleShiftVm.
 */
namespace TeamWork.Core
{
    public class ScheduleShiftsVm : ScheduleShiftVm
    {
        public bool CanAddShifts { get; set; }
        public bool CanAddFromTour { get; set; } 
        public bool CanAddFromTemplates { get; set; }
        public bool CanAddFromSchedules { get; set; }
        public bool CanAddFromPlans { get; set; }
        public bool CanRunTools { get; set; }
        public bool CanAutoFill { get; set; }
        public bool CanMassCreateBreaks { get; set; }
        public bool CanMergeShifts { get; set; }
        public bool CanRunMassUpdate { get; set; }
        public bool CanMassUpdate { get; set; }
        public bool CanMassAssign { get; set; }
        public bool CanViewSwapboard { get; set; }
        public bool CanApproveSwap { get; set; }
        public bool CanPostToSwap { get; set; }
        public bool CanViewCompliance { get; set; }
        public bool CanViewCoverage { get; set; }
        public bool CanViewTotals { get; set; }
        public bool CanFilter { get; set; }
        public bool CanViewOverUnder { get; set; }
    }
}
