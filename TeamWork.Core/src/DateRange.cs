namespace TeamWork.Core
{
    /// <summary>
    /// A span of dates.
    /// </summary>
    public class DateRange
    {
    }
}
