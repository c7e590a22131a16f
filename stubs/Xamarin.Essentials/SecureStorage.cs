// Stand-in for the Xamarin.Essentials package: SecureStorage. Values are kept in the file
// "SecureStorage.txt" in the device folder, one "key=value" line each (both URI-escaped); the file
// is read on every call and rewritten on every change. Nothing is encrypted.
using System;
using System.IO;
using System.Threading.Tasks;
using WelnoZa.Stubs;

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
                return Task.FromResult(KeyValueFile.Load(FilePath).TryGetValue(key, out value) ? value : null);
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
                var values = KeyValueFile.Load(FilePath);
                values[key] = value;
                KeyValueFile.Save(FilePath, values);
            }
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            lock (Gate)
            {
                var values = KeyValueFile.Load(FilePath);
                if (!values.Remove(key))
                {
                    return false;
                }
                KeyValueFile.Save(FilePath, values);
                return true;
            }
        }
    }
}
