// Part of the stand-ins: a key/value file, one "key=value" line each with both parts URI-escaped.
// Compiled into the settings and secure-storage stand-ins (see their .csproj).
using System;
using System.Collections.Generic;
using System.IO;

namespace WelnoZa.Stubs
{
    /// <summary>
    /// Reads and writes the values of a key/value file.
    /// </summary>
    internal static class KeyValueFile
    {
        /// <summary>
        /// The values in the file; none when it does not exist.
        /// </summary>
        public static Dictionary<string, string> Load(string path)
        {
            var values = new Dictionary<string, string>();
            if (!File.Exists(path))
            {
                return values;
            }
            foreach (var line in File.ReadAllLines(path))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    values[Uri.UnescapeDataString(line.Substring(0, split))] = Uri.UnescapeDataString(line.Substring(split + 1));
                }
            }
            return values;
        }

        /// <summary>
        /// Writes the values over the file.
        /// </summary>
        public static void Save(string path, Dictionary<string, string> values)
        {
            var lines = new List<string>();
            foreach (var pair in values)
            {
                lines.Add(Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value));
            }
            File.WriteAllLines(path, lines);
        }
    }
}
