/*
 * Empty class with only a parameterless constructor; it does nothing.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Media;

namespace WelnoZa.Droid.CustomElements
{
    class SGVideoPlayer_Droid
    {
        public SGVideoPlayer_Droid()
        {
        }
    }
}
