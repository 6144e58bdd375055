namespace TeamApp.Services
{
    /// <summary>
    /// Class: MobileSettingsService
    /// Purpose:
	///		This class contains the methods for Mobile Settings.
    /// </summary>
    public class MobileSettingsService
    {
        /// <summary>
        /// Function: MobileSettingsService()
        /// Purpose: MobileSettingsService
        /// </summary>
        public MobileSettingsService()
        {
        }
    }
}
