// Stand-in for the Xamarin.Essentials package: SecureStorage. Values are kept in the file
// "SecureStorage.txt" in the device folder, one "key=value" line each (both URI-escaped); the file
// is read on every call and rewritten on every change. Nothing is encrypted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Key/value storage for secrets, kept in the device folder.
    /// </summary>
    public static class SecureStorage
    {
        private static readonly object Gate = new object();

        private static string FilePath => Path.Combine(DeviceFolder.Path, "SecureStorage.txt");

        public static Task<string> GetAsync(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException(nameof(key));
            }
            lock (Gate)
            {
                string value;
                return Task.FromResult(Load().TryGetValue(key, out value) ? value : null);
            }
        }

        public static Task SetAsync(string key, string value)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException(nameof(key));
            }
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            lock (Gate)
            {
                var values = Load();
                values[key] = value;
                Save(values);
            }
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            lock (Gate)
            {
                var values = Load();
                if (!values.Remove(key))
                {
                    return false;
                }
                Save(values);
                return true;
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
