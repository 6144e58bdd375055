// Stands in for Microsoft.Maui.ApplicationModel: Permissions, PermissionStatus, Browser,
// BrowserLaunchMode and AppInfo. The device's answer to a permission request is the setting
// TEAMAPP_LOCATION_PERMISSION (a PermissionStatus name, default Granted). There is no device browser:
// the program that shows the pages hands Browser the way a URI is opened (Browser.Opener).
using System.Reflection;

namespace Microsoft.Maui.ApplicationModel;

public enum PermissionStatus
{
    Unknown,
    Denied,
    Disabled,
    Granted,
    Restricted,
    Limited
}

public static class Permissions
{
    public abstract class BasePermission
    {
        public virtual Task<PermissionStatus> CheckStatusAsync() =>
            Task.FromResult(Enum.TryParse(Environment.GetEnvironmentVariable("TEAMAPP_LOCATION_PERMISSION"), true, out PermissionStatus status)
                ? status
                : PermissionStatus.Granted);

        public virtual Task<PermissionStatus> RequestAsync() => CheckStatusAsync();
    }

    public class LocationWhenInUse : BasePermission
    {
    }

    public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
        new TPermission().CheckStatusAsync();

    public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
        new TPermission().RequestAsync();
}

public enum BrowserLaunchMode
{
    SystemPreferred,
    External
}

public interface IBrowser
{
    Task<bool> OpenAsync(Uri uri, BrowserLaunchMode launchMode);
}

public static class Browser
{
    /// <summary>
    /// Opens a URI for the program showing the pages; while none is set, nothing opens and
    /// OpenAsync reports false.
    /// </summary>
    public static Func<Uri, BrowserLaunchMode, Task<bool>> Opener { get; set; }

    public static IBrowser Default { get; } = new HostBrowser();

    class HostBrowser : IBrowser
    {
        public Task<bool> OpenAsync(Uri uri, BrowserLaunchMode launchMode) =>
            Opener == null ? Task.FromResult(false) : Opener(uri, launchMode);
    }
}

public interface IAppInfo
{
    string VersionString { get; }
}

public static class AppInfo
{
    public static IAppInfo Current { get; } = new EntryAppInfo();

    class EntryAppInfo : IAppInfo
    {
        public string VersionString =>
            (Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(1, 0)).ToString();
    }
}
