// Stands in for Microsoft.Maui.Devices.Sensors: Location and Geolocation. The device's position is
// this machine's, fixed by the setting TEAMAPP_DEVICE_LOCATION ("latitude,longitude", default
// 40.7580,-73.9855).
using System.Globalization;

namespace Microsoft.Maui.Devices.Sensors;

public class Location
{
    public Location(double latitude, double longitude)
    {
        Latitude = latitude;
        Longitude = longitude;
    }

    public double Latitude { get; set; }
    public double Longitude { get; set; }
}

public interface IGeolocation
{
    Task<Location> GetLocationAsync();
}

public static class Geolocation
{
    public static IGeolocation Default { get; } = new MachineGeolocation();

    class MachineGeolocation : IGeolocation
    {
        /// <summary>
        /// Never asks for location permission or gives null, as MAUI can; it always returns the set
        /// position.
        /// </summary>
        public Task<Location> GetLocationAsync()
        {
            var setting = Environment.GetEnvironmentVariable("TEAMAPP_DEVICE_LOCATION") is { Length: > 0 } value ? value : "40.7580,-73.9855";
            var parts = setting.Split(',');
            return Task.FromResult(new Location(
                double.Parse(parts[0], CultureInfo.InvariantCulture),
                double.Parse(parts[1], CultureInfo.InvariantCulture)));
        }
    }
}
