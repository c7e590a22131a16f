/*
 * Renders SGLoader_Image on Android with the stock ImageRenderer behaviour; the override only
 * calls the base, so it looks like any Xamarin.Forms Image.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Xamarin.Forms.Platform.Android;
using WelnoZa.CustomElements;

[assembly: Xamarin.Forms.ExportRenderer(typeof(SGLoader_Image), typeof(WelnoZa.Droid.CustomElements.SGLoader_Image_Droid))]
namespace WelnoZa.Droid.CustomElements
{
    class SGLoader_Image_Droid : ImageRenderer
    {

        public SGLoader_Image_Droid(Context context) : base(context)
        {
            
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Image> e)
        {
            base.OnElementChanged(e);
        }
    }
}
