namespace TeamApp.Models.Enums
{
    /// <summary>
    /// What kind of outcome a Feedback reports; Missing means there was nothing to act on.
    /// </summary>
    public enum FeedbackType
    {
        Error,
        Success,
        Info,
        Warning,
        Missing
    }
}
