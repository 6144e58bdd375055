// Stands in for Plugin.Firebase.CloudMessaging: the cloud messaging client that hands this device its
// push token. There is no Firebase here: the device's token is made once, kept in the device's secure
// storage file beside the app's own values (so it stays the same across starts), and handed out.
using Microsoft.Maui.Storage;

namespace Plugin.Firebase.CloudMessaging;

public interface IFirebaseCloudMessaging
{
    Task CheckIfValidAsync();
    Task<string> GetTokenAsync();
}

public static class CrossFirebaseCloudMessaging
{
    public static IFirebaseCloudMessaging Current { get; } = new DeviceCloudMessaging();

    class DeviceCloudMessaging : IFirebaseCloudMessaging
    {
        const string TokenKey = "FirebaseCloudMessaging.Token";

        /// <summary>
        /// Push messages are always allowed on this device, so there is nothing to check.
        /// </summary>
        public Task CheckIfValidAsync() => Task.CompletedTask;

        public async Task<string> GetTokenAsync()
        {
            var token = await SecureStorage.Default.GetAsync(TokenKey);
            if (token == null)
            {
                token = Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(32)).ToLowerInvariant();
                await SecureStorage.Default.SetAsync(TokenKey, token);
            }
            return token;
        }
    }
}
