// Stand-in for Android's launcher: it starts the app's MainLauncher activity, as a tap on the app's icon does,
// and keeps the process (and with it the UI thread) running.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;

namespace AndroidHost
{
    /// <summary>Starts the activity of WelnoZa.Droid marked [Activity(MainLauncher = true)].</summary>
    public static class Launcher
    {
        public static void Start()
        {
            Type launcher = Assembly.Load("WelnoZa.Droid").GetTypes()
                .Single(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Application.Context.StartActivity(new Intent(Application.Context, launcher));
        }
    }

    static class Program
    {
        static void Main()
        {
            Launcher.Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
