namespace TeamApp.Models.ViewModels
{
    /// <summary>
    /// The session a single sign-on hands back to the app, with the server key it belongs to.
    /// </summary>
    public class SSOSession
    {
        public string SessionId { get; set; }
        public string SessionKey { get; set; }
        public string Key { get; set; }
    }
}
