/*
 * Empty class with a parameterless constructor; it registers no renderer and has no fields.
 */
using Android.Content;
using WelnoZa.CustomElements;
using Android.Util;
using Xamarin.Forms.Platform.Android;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace WelnoZa.Droid.CustomElements
{
    class SGStarCategoryButton_Droid
    {
        public SGStarCategoryButton_Droid()
        {
        }
    }
}
