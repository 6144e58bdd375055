// Stands in for Microsoft.Maui.Devices: DeviceInfo and DevicePlatform for the machine the program
// runs on. The platform it reports is the setting TEAMAPP_DEVICE_PLATFORM (default Android).
using System.Runtime.InteropServices;

namespace Microsoft.Maui.Devices;

public readonly struct DevicePlatform : IEquatable<DevicePlatform>
{
    readonly string _name;

    DevicePlatform(string name) => _name = name;

    /// <summary>
    /// Only Android is defined here; MAUI also defines iOS, MacCatalyst, WinUI, Tizen and others.
    /// </summary>
    public static DevicePlatform Android { get; } = new("Android");

    public static DevicePlatform Create(string name) => new(name);

    public bool Equals(DevicePlatform other) => string.Equals(_name, other._name, StringComparison.OrdinalIgnoreCase);
    public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);
    public override int GetHashCode() => (_name ?? "").ToUpperInvariant().GetHashCode();
    public override string ToString() => _name ?? "";
    public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
    public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
}

public interface IDeviceInfo
{
    string Name { get; }
    string Manufacturer { get; }
    string Model { get; }
    Version Version { get; }
    DevicePlatform Platform { get; }
}

public static class DeviceInfo
{
    public static IDeviceInfo Current { get; } = new MachineInfo();

    class MachineInfo : IDeviceInfo
    {
        public string Name => Environment.MachineName;
        /// <summary>
        /// Gives the operating system's description, where MAUI gives the device's maker.
        /// </summary>
        public string Manufacturer => RuntimeInformation.OSDescription;
        public string Model => RuntimeInformation.OSArchitecture.ToString();
        public Version Version => Environment.OSVersion.Version;
        public DevicePlatform Platform => DevicePlatform.Create(
            Environment.GetEnvironmentVariable("TEAMAPP_DEVICE_PLATFORM") is { Length: > 0 } name ? name : "Android");
    }
}
