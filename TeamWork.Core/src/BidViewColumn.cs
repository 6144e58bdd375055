namespace TeamWork.Core
{
    /// <summary>
    /// A column of a bid view.
    /// </summary>
    public class BidViewColumn
    {
    }
}
