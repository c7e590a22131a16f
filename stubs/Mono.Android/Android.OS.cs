// Stand-in for Mono.Android's Android.OS: the main looper is one background thread that runs posted work in
// order (with a SynchronizationContext, as on Android's UI thread); external storage lies in the device folder.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Android.OS
{
    /// <summary>A thread's message loop; MainLooper is the app's UI thread.</summary>
    public sealed class Looper
    {
        [ThreadStatic]
        static Looper s_current;

        readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

        Looper(string name)
        {
            Thread = new Thread(Loop) { IsBackground = true, Name = name };
            Thread.Start();
        }

        public static Looper MainLooper { get; } = new Looper("main");

        public Thread Thread { get; }

        public static Looper MyLooper()
        {
            return s_current;
        }

        internal void Enqueue(Action action)
        {
            _queue.Add(action);
        }

        void Loop()
        {
            s_current = this;
            SynchronizationContext.SetSynchronizationContext(new LooperContext(this));
            foreach (Action action in _queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    // On a device this would end the app; here it is reported and the loop goes on.
                    Console.Error.WriteLine("Unhandled exception on the UI thread: " + e);
                }
            }
        }

        sealed class LooperContext : SynchronizationContext
        {
            readonly Looper _looper;

            public LooperContext(Looper looper)
            {
                _looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _looper.Enqueue(() => d(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }

    /// <summary>Posts work to a looper's thread.</summary>
    public class Handler : Java.Lang.Object
    {
        readonly Looper _looper;

        public Handler(Looper looper)
        {
            _looper = looper;
        }

        public bool Post(Action action)
        {
            _looper.Enqueue(action);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(delayMillis)).ContinueWith(t => Post(action));
            return true;
        }
    }

    /// <summary>The device's Android version: the newest that the app's code names.</summary>
    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt
            {
                get { return BuildVersionCodes.Q; }
            }
        }
    }

    /// <summary>Android API levels.</summary>
    public enum BuildVersionCodes
    {
        Q = 29
    }

    /// <summary>Saved instance state; empty here.</summary>
    public sealed class Bundle : Java.Lang.Object
    {
    }

    /// <summary>State kept across reboots; empty here.</summary>
    public sealed class PersistableBundle : Java.Lang.Object
    {
    }

    /// <summary>Marks what an Intent can carry as an extra.</summary>
    public interface IParcelable
    {
    }

    /// <summary>The device's storage directories, in the device folder.</summary>
    public static class Environment
    {
        /// <summary>&lt;device folder&gt;/external/&lt;type&gt;.</summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            return new Java.IO.File(System.IO.Path.Combine(WelnoZa.Stubs.DeviceFolder.Path, "external", type));
        }
    }
}
