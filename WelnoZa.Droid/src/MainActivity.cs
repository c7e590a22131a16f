using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace WelnoZa.Droid
{
    /// <summary>
    /// Hosts the Forms app; SplashActivity starts it.
    /// </summary>
    [Activity(Label = "WelnoZa", Icon = "@drawable/ic_launcher", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// Request code of the share chooser that FileManager_Droid starts.
        /// </summary>
        public const int ShareLink = 1;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Forms.Init(this, bundle);
            LoadApplication(new App());
        }

        /// <summary>
        /// The share chooser's result: there is nothing to do once the user has shared or cancelled.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
        }
    }
}
