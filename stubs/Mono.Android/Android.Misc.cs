// Stand-in for the rest of Mono.Android that the app calls: Android.Runtime (JNI does nothing, there is no
// Java VM), Android.Net.Uri, Android.Media's media scanner (records the scanned paths), Android.Util,
// Android.Support.V4.Content (FileProvider serves external storage as the external-path root that
// Resources/xml/file_paths.xml names) and the Android.Resource class.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android
{
    /// <summary>The platform's own resource ids; none are used here.</summary>
    public sealed class Resource
    {
    }
}

namespace Android.Runtime
{
    /// <summary>JNI access; there is no Java VM, so nothing is found and nothing is set.</summary>
    public static class JNIEnv
    {
        public static IntPtr FindClass(Type type)
        {
            return IntPtr.Zero;
        }

        public static IntPtr GetFieldID(IntPtr jclass, string name, string sig)
        {
            return IntPtr.Zero;
        }

        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val)
        {
        }
    }

    /// <summary>Updates resource ids of library projects; there are none.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Net
{
    /// <summary>A URI.</summary>
    public sealed class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string _uri;

        Uri(string uri)
        {
            _uri = uri;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return _uri;
        }
    }
}

namespace Android.Media
{
    /// <summary>Adds files to the media store; here the paths are recorded in Scanned.</summary>
    public class MediaScannerConnection : Java.Lang.Object
    {
        /// <summary>Every path handed to ScanFile, in order.</summary>
        public static readonly List<string> Scanned = new List<string>();

        public static void ScanFile(Android.Content.Context context, string[] paths, string[] mimeTypes, IOnScanCompletedListener callback)
        {
            lock (Scanned)
            {
                Scanned.AddRange(paths);
            }
        }

        /// <summary>Told when a scan is done.</summary>
        public interface IOnScanCompletedListener
        {
        }
    }
}

namespace Android.Util
{
    /// <summary>A typed resource value; unused here.</summary>
    public class TypedValue : Java.Lang.Object
    {
    }
}

namespace Android.Support.V4.Content
{
    /// <summary>Support helpers for Context; no drawable is loaded, for there is no screen.</summary>
    public static class ContextCompat
    {
        public static Android.Graphics.Drawables.Drawable GetDrawable(Android.Content.Context context, int id)
        {
            return null;
        }
    }

    /// <summary>Hands files to other apps as content URIs.</summary>
    public static class FileProvider
    {
        /// <summary>The external-path root of file_paths.xml: external storage as a whole.</summary>
        const string ExternalRoot = "external_files";

        /// <summary>content://&lt;authority&gt;/external_files/&lt;path within external storage&gt;.</summary>
        public static Android.Net.Uri GetUriForFile(Android.Content.Context context, string authority, Java.IO.File file)
        {
            string root = System.IO.Path.GetFullPath(System.IO.Path.Combine(WelnoZa.Stubs.DeviceFolder.Path, "external"));
            string relative = System.IO.Path.GetRelativePath(root, System.IO.Path.GetFullPath(file.Path));
            if (relative.StartsWith("..") || System.IO.Path.IsPathRooted(relative))
            {
                throw new ArgumentException("Failed to find configured root that contains " + file.Path);
            }
            return Android.Net.Uri.Parse("content://" + authority + "/" + ExternalRoot + "/"
                + string.Join("/", relative.Split(System.IO.Path.DirectorySeparatorChar).Select(Uri.EscapeDataString)));
        }
    }
}
