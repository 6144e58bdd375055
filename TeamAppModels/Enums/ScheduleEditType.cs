namespace TeamApp.Models.Enums
{
    /// <summary>
    /// Which action's window a shift list or detail page has open for a shift.
    /// </summary>
    public enum ScheduleEditType
    {
        Swap,
        Drop,
        Trade,
        Reclaim,
        Split,
        Merge,
        Approve
    }
}
