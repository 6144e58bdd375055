// Stands in for Microsoft.Maui.Storage.SecureStorage (the device keychain/keystore): values are kept
// in memory and in a JSON file, TEAMAPP_SECURE_STORAGE or else <local app data>/TeamApp/secure-storage.json.
// The path is read on every call, so a test can point each run at a file of its own.
using System.Text.Json;

namespace Microsoft.Maui.Storage;

public interface ISecureStorage
{
    Task<string> GetAsync(string key);
    Task SetAsync(string key, string value);
    bool Remove(string key);
}

/// <summary>
/// Unlike MAUI's SecureStorage, this class has no static Remove or RemoveAll, and ISecureStorage
/// has no RemoveAll.
/// </summary>
public static class SecureStorage
{
    public static ISecureStorage Default { get; } = new FileSecureStorage();

    public static Task<string> GetAsync(string key) => Default.GetAsync(key);

    public static Task SetAsync(string key, string value) => Default.SetAsync(key, value);

    class FileSecureStorage : ISecureStorage
    {
        readonly object _lock = new();
        string _path;
        Dictionary<string, string> _values;

        static string StoragePath => Environment.GetEnvironmentVariable("TEAMAPP_SECURE_STORAGE") is { Length: > 0 } path
            ? path
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TeamApp", "secure-storage.json");

        Dictionary<string, string> Values()
        {
            var path = StoragePath;
            if (_values == null || _path != path)
            {
                _path = path;
                _values = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new()
                    : new();
            }
            return _values;
        }

        void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path))!);
            File.WriteAllText(_path, JsonSerializer.Serialize(_values));
        }

        /// <summary>
        /// Empty or blank keys are accepted here and in SetAsync, whereas MAUI throws
        /// ArgumentNullException for them.
        /// </summary>
        public Task<string> GetAsync(string key)
        {
            lock (_lock)
                return Task.FromResult(Values().TryGetValue(key, out var value) ? value : null);
        }

        public Task SetAsync(string key, string value)
        {
            ArgumentNullException.ThrowIfNull(value);
            lock (_lock)
            {
                Values()[key] = value;
                Save();
            }
            return Task.CompletedTask;
        }

        public bool Remove(string key)
        {
            lock (_lock)
            {
                if (!Values().Remove(key))
                    return false;
                Save();
                return true;
            }
        }
    }
}
