/*
 * Sends notifications for swapboard and trade events: posting, directed posting, removal, offers
 * and cancellation. Every method returns an int.
 */
namespace TeamWork.Core
{
    public interface ISwapNotify
    {
        int ShiftPosted(ILocalShift shift);
        /// <summary>
        /// The directed variants take a SwapAction in addition to the shift.
        /// </summary>
        int ShiftPostedDirected(ILocalShift shift, SwapAction action);
        int ShiftPostRemoved(ILocalShift shift);
        /// <summary>
        /// This overload works from raw ids, for when no ILocalShift object is at hand.
        /// </summary>
        int ShiftPostRemoved(int shiftId, int? swappingToId);
        int TradePosted(ILocalShift shift, int tradeId);
        int TradePostedDirected(ILocalShift shift, SwapAction action, int tradeId);
        int OfferMade(ITrade trade, ITradeOffer offer);
        int OfferWithdrawn(ITrade trade, ITradeOffer offer);
        int OfferDeclined(ITrade trade, ITradeOffer offer);
        /// <summary>
        /// Takes only ids, while the other offer methods take ITrade and ITradeOffer objects.
        /// </summary>
        int OfferAccepted(int tradeId, int tradeShiftId, int offerId, int offerShiftId);
        int TradeCancelled(int tradeShiftId, ITradeOffer offer);
    }
}
