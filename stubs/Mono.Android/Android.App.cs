// Stand-in for Mono.Android's Android.App: the activity lifecycle runs on the UI thread (Looper.MainLooper);
// StartActivityForResult records what was asked, for nothing answers it on this machine. The device's language
// is the host's culture, or en-US when the host has none.
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Content;
using Android.OS;

namespace Android.App
{
    /// <summary>Declares an activity as the manifest would.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }

        public string Label { get; set; }

        public string Icon { get; set; }

        public string RoundIcon { get; set; }

        public string Theme { get; set; }

        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    /// <summary>The result an activity sends back.</summary>
    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    /// <summary>The process-wide application; Context is what Application.Context gives.</summary>
    public class Application : Android.Content.Context
    {
        static Application()
        {
            // A device always has a language: the host's, or en-US when the host names none (invariant culture).
            if (CultureInfo.CurrentCulture.Equals(CultureInfo.InvariantCulture))
            {
                CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US");
                CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.DefaultThreadCurrentCulture;
            }
        }

        public static Android.Content.Context Context { get; } = new Application();
    }

    /// <summary>A screen of the app.</summary>
    public class Activity : Android.Content.Context
    {
        /// <summary>Every StartActivityForResult call, in order.</summary>
        public static readonly List<(Intent Intent, int RequestCode)> StartedForResult = new List<(Intent Intent, int RequestCode)>();

        public virtual void StartActivityForResult(Intent intent, int requestCode)
        {
            lock (StartedForResult)
            {
                StartedForResult.Add((intent, requestCode));
            }
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            OnCreate(savedInstanceState);
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        public virtual void OnBackPressed()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        internal void Launch()
        {
            OnCreate((Bundle)null);
            OnStart();
            OnResume();
        }
    }
}

namespace Android.Support.V7.App
{
    /// <summary>Activity of the support library.</summary>
    public class AppCompatActivity : Android.App.Activity
    {
    }
}
