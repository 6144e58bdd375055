namespace TeamWork.Core
{
    /// <summary>
    /// Who a message is shared with.
    /// </summary>
    public class CPackShare
    {
    }
}
