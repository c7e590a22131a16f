// Stand-in for the Plugin.Media package (Xam.Plugin.Media): CrossMedia.Current, the device's
// gallery and camera, both backed by image files (.jpg .jpeg .png .gif .bmp .webp) in the device
// folder (WELNOZA_DEVICE_DIR, or "welnoza-device" in the temp folder).
// - Gallery: PickPhotoAsync returns the newest image (by last write time) anywhere under
//   <device>/Pictures; none there means the user cancelled (null).
// - Camera: what the camera sees is the newest image in <device>/Camera. TakePhotoAsync copies it
//   to <device>/Pictures/<Directory>/<Name> (replacing a file of that name) and returns that
//   copy, so it then shows in the gallery too; no image in <device>/Camera means the user
//   cancelled (null).
// Photos are not resized or recompressed.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using WelnoZa.Stubs;

namespace Plugin.Media
{
    /// <summary>
    /// Gives the device's camera and gallery.
    /// </summary>
    public static class CrossMedia
    {
        private static readonly MediaImplementation current = new MediaImplementation();

        public static MediaImplementation Current => current;
    }

    /// <summary>
    /// The camera and the gallery of the stand-in device.
    /// </summary>
    public class MediaImplementation
    {
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };

        private static string GalleryFolder => Path.Combine(DeviceFolder.Path, "Pictures");

        private static string CameraFolder => Path.Combine(DeviceFolder.Path, "Camera");

        /// <summary>
        /// Makes sure the gallery and camera folders exist.
        /// </summary>
        public Task<bool> Initialize()
        {
            Directory.CreateDirectory(GalleryFolder);
            Directory.CreateDirectory(CameraFolder);
            return Task.FromResult(true);
        }

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options)
        {
            var newest = NewestImage(GalleryFolder, SearchOption.AllDirectories);
            return Task.FromResult(newest == null ? null : new MediaFile(newest));
        }

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            var seen = NewestImage(CameraFolder, SearchOption.TopDirectoryOnly);
            if (seen == null)
            {
                return Task.FromResult<MediaFile>(null);
            }
            var folder = string.IsNullOrEmpty(options.Directory) ? GalleryFolder : Path.Combine(GalleryFolder, options.Directory);
            var name = string.IsNullOrEmpty(options.Name) ? "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + Path.GetExtension(seen) : options.Name;
            Directory.CreateDirectory(folder);
            var stored = Path.Combine(folder, name);
            File.Copy(seen, stored, true);
            File.SetLastWriteTimeUtc(stored, DateTime.UtcNow);
            return Task.FromResult(new MediaFile(stored));
        }

        private static string NewestImage(string folder, SearchOption search)
        {
            if (!Directory.Exists(folder))
            {
                return null;
            }
            return Directory.EnumerateFiles(folder, "*", search)
                .Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderByDescending(f => File.GetLastWriteTimeUtc(f))
                .FirstOrDefault();
        }
    }
}
