/*
 * Empty class with a parameterless constructor; no renderer registration, state or behaviour.
 */
using Android.Content;
using WelnoZa.CustomElements;
using Xamarin.Forms.Platform.Android;
using Android.Graphics;
using Android.Runtime;

namespace WelnoZa.Droid.CustomElements
{
    class SGImage_Droid
    {
        public SGImage_Droid()
        {
        }
    }
}
