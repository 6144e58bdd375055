using TeamWork.Core;

namespace TeamApp.Models.ViewModels
{
    /// <summary>
    /// Whether a swapboard shift can be claimed or split by the employee, with the checks behind it.
    /// </summary>
    public class SwapShiftVM
    {
        public string CheckSum { get; set; }
        public bool CanSwap { get; set; }
        public bool CanSplit { get; set; }
        public bool ApprovalRequired { get; set; }
        public List<SwapCheckVM> Checks { get; set; } = new List<SwapCheckVM>();
    }

    /// <summary>
    /// One rule checked before a swap, in its group, and whether it passed.
    /// </summary>
    public class SwapCheckVM
    {
        public string Group { get; set; }
        public string Text { get; set; }
        public bool Passed { get; set; }
    }

    /// <summary>
    /// A shift offered for trade: its note, status, deadline and the offers made for it.
    /// </summary>
    public class TradeShiftVM
    {
        public bool CanTrade { get; set; }
        public string TradeStatus { get; set; }
        public bool ShowTradeNote { get; set; }
        public string TradeNote { get; set; }
        public DateTime Deadline { get; set; }
        public bool HasOffers { get; set; }
        public List<TradeOfferVM> Offers { get; set; }
        /// <summary>
        /// The trade and the shift put up in it, which an offer is viewed against.
        /// </summary>
        public int TradeId { get; set; }
        public int ShiftId { get; set; }
        /// <summary>
        /// The employee who put the shift up, whom an offered shift would go to.
        /// </summary>
        public int EmpId { get; set; }
    }

    /// <summary>
    /// A shift offered for a trade, with the offer's id; IsMe marks the signed-in employee's own offer.
    /// </summary>
    public class TradeOfferVM : BaseShift
    {
        public int OfferId { get; set; }
        public bool IsMe { get; set; }
    }
}
