/*
 * Collects per-location employee permissions as plain auto-properties. They fall into view rights,
 * edit and shift actions, and swap, trade, split and merge options, plus several nullable integer
 * limits. Every bool starts false and every int? starts null. A new instance therefore has every
 * permission off and no limit set.
 */
namespace TeamWork.Core
{
    public class LocationEmpPrivl : BaseItem
    {
        public bool ViewContacts { get; set; }
        public bool ViewSchedules { get; set; }
        public bool ViewLeave { get; set; }
        public bool ViewPay { get; set; }
        public bool ViewShiftNote { get; set; }
        public bool ViewBreakTimes { get; set; }

        public bool EditInfo { get; set; }
        public bool EditSchParameters { get; set; }
        public bool EditAvail { get; set; }
        public bool EditAvailOverride { get; set; }
        public bool RequestLeave { get; set; }
        public bool ApproveShifts { get; set; }
        public bool CancelShifts { get; set; }
        public bool UnassignShifts { get; set; }
        /// <summary>
        /// Null means no buffer is given, and the class checks no range on the value.
        /// </summary>
        public int? UnassignBuffer { get; set; }

        public bool Swap { get; set; }
        public bool Trade { get; set; }
        public bool TradeNotes { get; set; }
        public bool SplitMerge { get; set; }
        public bool SplitEmpty { get; set; }

        /// <summary>
        /// The swap options below are independent properties. Nothing here requires Swap or Trade
        /// to be true before they are set.
        /// </summary>
        public bool SwapApproval { get; set; }
        public int? SwapBuffer { get; set; }
        public int? SwapEmptyBuffer { get; set; }
        public int? SwapMaxConsec { get; set; }
        public int? SwapSplitMin { get; set; }
        public int? SwapOverlap { get; set; }
        public bool SwapHoursCheck { get; set; }
        public bool SwapDaysCheck { get; set; }
        public bool SwapShiftsCheck { get; set; }
        public bool SwapSkillsCheck { get; set; }
        public bool SwapGapsCheck { get; set; }
        public bool SwapShowEmp { get; set; }
        public bool SwapShowStation { get; set; }
        public bool SwapShowNote { get; set; }
        public bool SwapShowShiftGroup { get; set; }
    }
}
