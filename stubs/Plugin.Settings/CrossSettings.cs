// Stand-in for the Xam.Plugins.Settings package (Plugin.Settings): CrossSettings.Current keeps
// the settings in the file "Settings.txt" in the device folder (WELNOZA_DEVICE_DIR, or
// "welnoza-device" in the temp folder), one "key=value" line each with both parts URI-escaped.
// The file is read on every call and rewritten on every change. As in the package, storing null
// removes the key.
using System.IO;
using Plugin.Settings.Abstractions;
using WelnoZa.Stubs;

namespace Plugin.Settings
{
    /// <summary>
    /// Gives the device's settings.
    /// </summary>
    public static class CrossSettings
    {
        private static readonly ISettings current = new SettingsImplementation();

        public static ISettings Current => current;
    }

    /// <summary>
    /// Settings kept in a file in the device folder.
    /// </summary>
    public class SettingsImplementation : ISettings
    {
        private readonly object gate = new object();

        private static string FilePath => Path.Combine(DeviceFolder.Path, "Settings.txt");

        public string GetValueOrDefault(string key, string defaultValue)
        {
            lock (gate)
            {
                string value;
                return KeyValueFile.Load(FilePath).TryGetValue(key, out value) ? value : defaultValue;
            }
        }

        public bool AddOrUpdateValue(string key, string value)
        {
            if (value == null)
            {
                Remove(key);
                return true;
            }
            lock (gate)
            {
                var values = KeyValueFile.Load(FilePath);
                values[key] = value;
                KeyValueFile.Save(FilePath, values);
                return true;
            }
        }

        public bool Contains(string key)
        {
            lock (gate)
            {
                return KeyValueFile.Load(FilePath).ContainsKey(key);
            }
        }

        public void Remove(string key)
        {
            lock (gate)
            {
                var values = KeyValueFile.Load(FilePath);
                if (values.Remove(key))
                {
                    KeyValueFile.Save(FilePath, values);
                }
            }
        }
    }
}
