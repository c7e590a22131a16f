/*
 * Persists the login name and password. The name lives in plain app settings under the key
 * "UserName", while the password is kept in Xamarin.Essentials SecureStorage. A password still
 * found in plain settings is moved across and deleted on the first read. Every password access
 * blocks the caller until the storage call finishes.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Xamarin.Essentials;

namespace WelnoZa.Core
{
    public static class SettingsManager
    {
        private static ISettings AppSettings => CrossSettings.Current;

        public static string UserName
        {
            get => AppSettings.GetValueOrDefault(nameof(UserName), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(UserName), value);
        }

        public static string Password
        {
            get
            {
                // Blocks on the async call so the property can stay synchronous; a null result
                // means SecureStorage holds nothing yet.
                var stored = SecureStorage.GetAsync(nameof(Password)).GetAwaiter().GetResult();
                if (stored != null)
                    return stored;
                // A value left in plain settings is copied into SecureStorage and then removed, so
                // later reads return from the first branch.
                if (AppSettings.Contains(nameof(Password)))
                {
                    var previous = AppSettings.GetValueOrDefault(nameof(Password), string.Empty);
                    if (previous != null)
                        SecureStorage.SetAsync(nameof(Password), previous).GetAwaiter().GetResult();
                    AppSettings.Remove(nameof(Password));
                    return previous ?? string.Empty;
                }
                return string.Empty;
            }
            set
            {
                if (value == null)
                    SecureStorage.Remove(nameof(Password));
                else
                    SecureStorage.SetAsync(nameof(Password), value).GetAwaiter().GetResult();
                // Runs after both branches so that a plain-settings copy never outlives a new
                // value or a removal.
                AppSettings.Remove(nameof(Password));
            }
        }
    }
}
