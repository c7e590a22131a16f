// Stand-in for the Xamarin.Essentials package: the stand-in device's folder, where this
// assembly keeps what the real package keeps on the phone.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The device folder: WELNOZA_DEVICE_DIR, or "welnoza-device" in the temp folder when unset.
    /// </summary>
    internal static class DeviceFolder
    {
        public static string Path
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("WELNOZA_DEVICE_DIR");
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
