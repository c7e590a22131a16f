// Part of the stand-ins: the stand-in device's folder, where the stand-ins keep what the real
// packages keep on the phone. Compiled into each stand-in project that needs it (see its .csproj).
using System.IO;

namespace WelnoZa.Stubs
{
    /// <summary>
    /// The device folder: WELNOZA_DEVICE_DIR, or "welnoza-device" in the temp folder when unset.
    /// </summary>
    internal static class DeviceFolder
    {
        /// <summary>
        /// The folder, created when missing.
        /// </summary>
        public static string Path
        {
            get
            {
                var dir = System.Environment.GetEnvironmentVariable("WELNOZA_DEVICE_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "welnoza-device");
                }
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }
}
