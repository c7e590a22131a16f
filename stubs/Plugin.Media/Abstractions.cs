// Stand-in for the Plugin.Media package (Xam.Plugin.Media): the options and the media file.
using System.IO;

namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// How big a picked photo should be. The stand-in hands back the file as it is.
    /// </summary>
    public enum PhotoSize
    {
        Custom
    }

    /// <summary>
    /// Options for picking a photo from the gallery.
    /// </summary>
    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }

        public int CustomPhotoSize { get; set; }
    }

    /// <summary>
    /// Where the camera stores the photo it takes: Pictures/Directory/Name in the device folder.
    /// </summary>
    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// A photo file on the device.
    /// </summary>
    public class MediaFile
    {
        private readonly string path;

        public MediaFile(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Opens the file anew for reading on each call.
        /// </summary>
        public Stream GetStream()
        {
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
