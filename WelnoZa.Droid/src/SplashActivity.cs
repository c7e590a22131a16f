/*
 * Launcher activity shown with the splash theme that hands off to MainActivity. Each OnResume
 * starts a task running SimulateStartup, which waits one millisecond and then starts MainActivity.
 * NoHistory keeps the splash out of the back stack.
 */
using Android.App;
using Android.Content.PM;

namespace WelnoZa.Droid
{
using System;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Threading.Tasks;



[Activity(Icon = "@drawable/ic_launcher", RoundIcon = "@drawable/ic_launcher", Theme = "@style/MyTheme.Splash", MainLauncher = true, NoHistory = true)]
public class SplashActivity : AppCompatActivity
{
static readonly string TAG = "X:" + typeof(SplashActivity).Name;

public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
{
    base.OnCreate(savedInstanceState, persistentState);
}

protected override void OnResume()
{
    base.OnResume();

        Task startupWork = new Task(() => { SimulateStartup(); });
        startupWork.Start();
    }

async void SimulateStartup()
{
    await Task.Delay(1); // Simulate a bit of startup work.
    StartActivity(new Intent(Android.App.Application.Context, typeof(MainActivity)));
    
}
    /// <summary>
    /// Back presses are ignored, so the splash can't be left by going back.
    /// </summary>
    public override void OnBackPressed() { }
}
}
