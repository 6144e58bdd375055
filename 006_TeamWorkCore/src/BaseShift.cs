namespace TeamWork.Core
{
    /// <summary>
    /// A shift as the employee sees it.
    /// </summary>
    public class BaseShift
    {
    }
}
