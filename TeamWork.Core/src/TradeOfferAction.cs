namespace TeamWork.Core
{
    /// <summary>
    /// What is done with a trade offer.
    /// </summary>
    public class TradeOfferAction
    {
    }
}
