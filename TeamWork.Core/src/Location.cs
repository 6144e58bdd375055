namespace TeamWork.Core
{
    /// <summary>
    /// A work location.
    /// </summary>
    public class Location
    {
    }
}
