using Microsoft.Maui.Devices.Sensors;

namespace TeamApp.Services
{
    /// <summary>
    /// Class: LocationService
    /// Purpose:
    ///		Reads the device's current position, which clocking on and off sends with the clock.
    /// </summary>
    public class LocationService
    {
        /// <summary>
        /// Function: GetCurrentLocationAsync()
        /// Purpose: Gets the current location of the device.
        /// </summary>
        /// <returns></returns>
        public async Task<Location> GetCurrentLocationAsync()
        {
            return await Geolocation.Default.GetLocationAsync();
        }
    }
}
