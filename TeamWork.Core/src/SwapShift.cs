namespace TeamWork.Core
{
    /// <summary>
    /// A shift on the swapboard.
    /// </summary>
    public class SwapShift : BaseShift
    {
        public CalendarType DataType { get; set; }
        public bool CanSwap { get; set; }
        public bool IsMe { get; set; }
        public string SwapText { get; set; }
        public string CheckSum { get; set; }
    }
}
