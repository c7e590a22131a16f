// Stand-in for Forms.Init and FormsAppCompatActivity of Xamarin.Forms.Platform.Android: Init sets up the
// headless platform (PlatformServices.cs), LoadApplication makes the app current and shows its pages through
// HeadlessPlatform.
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    /// <summary>Starts Xamarin.Forms on the device.</summary>
    public static class Forms
    {
        /// <summary>The activity that called Init.</summary>
        public static Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (IsInitialized)
            {
                return;
            }
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            // Finds [assembly: ExportRenderer] and (through DependencyService) [assembly: Dependency] in the
            // loaded assemblies, as the device's Forms.Init does.
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            HeadlessPlatform.ListenForAlerts();
            IsInitialized = true;
        }
    }

    /// <summary>Names the renderer of a Forms type (the platform assembly defines it).</summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(System.Type handler, System.Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>An activity that hosts a Forms Application.</summary>
    public class FormsAppCompatActivity : global::Android.Support.V7.App.AppCompatActivity
    {
        Application _application;

        protected void LoadApplication(Application application)
        {
            _application = application;
            Application.SetCurrentApplication(application);
            HeadlessPlatform.Show(application);
        }

        protected override void OnStart()
        {
            base.OnStart();
            _application?.SendStart();
        }
    }
}
