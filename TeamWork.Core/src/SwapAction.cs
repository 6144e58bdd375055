namespace TeamWork.Core
{
    /// <summary>
    /// What an employee asks for when swapping a shift.
    /// </summary>
    public class SwapAction
    {
        public SwapActionType action { get; set; }
        public string reason { get; set; }
        public int? toLocalEmpId { get; set; }
        public int? toShiftId { get; set; }
        public string tradeNote { get; set; }
        public DateTime? tradeDeadline { get; set; }
        public bool isValidated { get; set; }
    }
}
