namespace TeamWork.Core
{
    /// <summary>
    /// How many shifts are on the swapboard on a date.
    /// </summary>
    public class SwapboardCount
    {
        public DateTime Date { get; set; }
        public int ShiftCount { get; set; }
        public int SwapCount { get; set; }
        public int LeaveCount { get; set; }
        public int PartialLeaveCount { get; set; }
        public bool SwapToYou { get; set; }
    }
}
