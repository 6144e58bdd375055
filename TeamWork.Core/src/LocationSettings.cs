namespace TeamWork.Core
{
    /// <summary>
    /// A location's settings.
    /// </summary>
    public class LocationSettings
    {
    }
}
