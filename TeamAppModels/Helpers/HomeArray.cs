namespace TeamApp.Models.Helpers
{
    /// <summary>
    /// The home page's calendar content for the selected date and view.
    /// </summary>
    public class HomeArray
    {
    }
}
