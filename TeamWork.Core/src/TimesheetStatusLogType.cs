namespace TeamWork.Core
{
    /// <summary>
    /// Kinds of entries in a status log.
    /// </summary>
    public enum TimesheetStatusLogType
    {
        Approval = 0
    }
}
