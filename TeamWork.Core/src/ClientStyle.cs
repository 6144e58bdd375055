namespace TeamWork.Core
{
    /// <summary>
    /// A display style the server attaches to an item.
    /// </summary>
    public class ClientStyle
    {
    }
}
