namespace TeamWork.Core
{
    /// <summary>
    /// The online meeting of an event.
    /// </summary>
    public class VirtualMeeting
    {
    }
}
