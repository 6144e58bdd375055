namespace TeamWork.Core
{
    /// <summary>
    /// A count of items on a date.
    /// </summary>
    public class DateCount
    {
    }
}
