// Stand-in for the Xamarin.Essentials package: Platform.Init, which the Android head calls from
// its activity. Here it makes sure the device folder exists; the activity and bundle are typed
// object because this assembly does not know the Android types.
using System.IO;
using WelnoZa.Stubs;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Hooks the package up to the running activity.
    /// </summary>
    public static class Platform
    {
        public static void Init(object activity, object bundle)
        {
            Directory.CreateDirectory(DeviceFolder.Path);
        }
    }
}
