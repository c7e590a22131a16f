// Stand-in for the rest of Mono.Android that the app calls: Android.Runtime (JNI does nothing, there is no
// Java VM), Android.Net.Uri, Android.Media's media scanner (records the scanned paths), Android.Util,
// Android.Support.V4.Content and the Android.Resource class.
using System;
using System.Collections.Generic;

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
}
