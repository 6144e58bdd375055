namespace TeamApp.Models
{
    public static class Constants
    {
        /// <summary>
        /// Where the mobile app settings document (the server instances) is read before sign-in:
        /// the setting TEAMAPP_SETTINGS_URL, read on each use, else the stand-in server on this
        /// machine.
        /// </summary>
        public static string MobileAppSettingsURL =>
            Environment.GetEnvironmentVariable("TEAMAPP_SETTINGS_URL") is { Length: > 0 } url
                ? url
                : "http://127.0.0.1:5100/mobile/appsettings";
    }
}
