namespace TeamWork.Core
{
    /// <summary>
    /// A run of consecutive working dates.
    /// </summary>
    public class ConsecDates
    {
    }
}
