// Stand-in for the Xam.Plugins.Settings package (Plugin.Settings): CrossSettings.Current keeps
// the settings in the file "Settings.txt" in the device folder (WELNOZA_DEVICE_DIR, or
// "welnoza-device" in the temp folder), one "key=value" line each with both parts URI-escaped.
// The file is read on every call and rewritten on every change. As in the package, storing null
// removes the key.
using System;
using System.Collections.Generic;
using System.IO;
using Plugin.Settings.Abstractions;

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

        private static string FilePath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("WELNOZA_DEVICE_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Path.GetTempPath(), "welnoza-device");
                }
                Directory.CreateDirectory(dir);
                return Path.Combine(dir, "Settings.txt");
            }
        }

        public string GetValueOrDefault(string key, string defaultValue)
        {
            lock (gate)
            {
                string value;
                return Load().TryGetValue(key, out value) ? value : defaultValue;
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
                var values = Load();
                values[key] = value;
                Save(values);
                return true;
            }
        }

        public bool Contains(string key)
        {
            lock (gate)
            {
                return Load().ContainsKey(key);
            }
        }

        public void Remove(string key)
        {
            lock (gate)
            {
                var values = Load();
                if (values.Remove(key))
                {
                    Save(values);
                }
            }
        }

        private static Dictionary<string, string> Load()
        {
            var values = new Dictionary<string, string>();
            if (!File.Exists(FilePath))
            {
                return values;
            }
            foreach (var line in File.ReadAllLines(FilePath))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    values[Uri.UnescapeDataString(line.Substring(0, split))] = Uri.UnescapeDataString(line.Substring(split + 1));
                }
            }
            return values;
        }

        private static void Save(Dictionary<string, string> values)
        {
            var lines = new List<string>();
            foreach (var pair in values)
            {
                lines.Add(Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value));
            }
            File.WriteAllLines(FilePath, lines);
        }
    }
}
