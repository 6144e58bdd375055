namespace TeamWork.Core
{
    /// <summary>
    /// An employee row of a manager's list.
    /// </summary>
    public class MgrEmpListItem
    {
    }
}
