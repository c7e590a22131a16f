// Stand-in for Mono.Android's Android.Content: Context starts activities on the UI thread, Intent carries an
// action, a target activity, a MIME type, flags and extras.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    /// <summary>Access to the app's environment.</summary>
    public abstract class Context : Java.Lang.Object
    {
        public virtual string PackageName
        {
            get { return "com.welnoza.droid"; }
        }

        public virtual Res.Resources Resources { get; } = new Res.Resources();

        /// <summary>Creates the intent's activity and runs its OnCreate, OnStart and OnResume on the UI thread.</summary>
        public virtual void StartActivity(Intent intent)
        {
            new Handler(Looper.MainLooper).Post(() =>
            {
                var activity = (Android.App.Activity)Activator.CreateInstance(intent.ActivityType);
                activity.Launch();
            });
        }
    }

    /// <summary>A request to start an activity or to hand data to another app.</summary>
    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        readonly Dictionary<string, object> _extras = new Dictionary<string, object>();

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            ActivityType = type;
        }

        public string Action { get; }

        /// <summary>The MIME type.</summary>
        public string Type { get; private set; }

        public ActivityFlags Flags { get; private set; }

        internal Type ActivityType { get; }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser._extras[ExtraIntent] = target;
            chooser._extras[ExtraTitle] = title;
            return chooser;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            _extras[name] = value;
            return this;
        }

        public IParcelable GetParcelableExtra(string name)
        {
            return _extras.TryGetValue(name, out object value) ? value as IParcelable : null;
        }

        public string GetStringExtra(string name)
        {
            return _extras.TryGetValue(name, out object value) ? value as string : null;
        }
    }

    /// <summary>What an Intent lets its receiver do.</summary>
    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 1
    }
}

namespace Android.Content.Res
{
    /// <summary>The app's resources; no resource is looked up by name here, so GetIdentifier finds none (0).</summary>
    public class Resources : Java.Lang.Object
    {
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            return 0;
        }
    }
}

namespace Android.Content.PM
{
    /// <summary>Configuration changes an activity handles itself.</summary>
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }
}
