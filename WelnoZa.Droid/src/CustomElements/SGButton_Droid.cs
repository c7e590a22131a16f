using System;
using Android.Content;
using Android.Util;
using Android.Graphics;
using Android.Widget;
using Xamarin.Forms.Platform.Android;

using Xamarin.Forms;

using R = Android.Resource;
using WelnoZa.CustomElements;

// Always use the render attribute to let
// Xamarin.forms know that this is your custom view
[assembly: ExportRenderer(typeof(SGButton), typeof(WelnoZa.Droid.CustomElements.SGButton_Droid))]
namespace WelnoZa.Droid.CustomElements
{
    /// <summary>
    /// Draws SGButton with a background drawable chosen by its Type: Empty uses the secondary
    /// shape, other types the main shape.
    /// </summary>
    public class SGButton_Droid : ButtonRenderer
    {

        // always add the context constructor
        // it will be used to create the view in runtime
        public SGButton_Droid(Context context) : base(context)
        {
        }

        Xamarin.Forms.Color StartColor { get; set; }
        Xamarin.Forms.Color EndColor { get; set; }

        // We are rewriting the paint method that draws
        // the visual button control to do our bidding
        protected override void DispatchDraw(Canvas canvas)
        {
            
            // Clears elevation and the native background so only the renderer's background
            // resource shows.
            Control.Elevation = 0;
            Control.SetBackgroundColor(Xamarin.Forms.Color.Transparent.ToAndroid());
            var element = (SGButton)Element;
            // call to the default rendering method
            base.DispatchDraw(canvas);
            if (element.Type == ButtonType.Empty)
            {
                this.SetBackgroundResource(Resource.Drawable.sgbuttonSeccundaryShape);
            }
            else
            {
                this.SetBackgroundResource(Resource.Drawable.sgbuttonshape);
            }
            
        }
        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // The literal must match SGButton's Type property name, or type changes are missed
            // until the next draw.
            if(e.PropertyName== "Type")
            {
                var element = (SGButton)Element;
                if (element.Type == ButtonType.Empty)
                {
                    this.SetBackgroundResource(Resource.Drawable.sgbuttonSeccundaryShape);
                }
                else
                {
                    this.SetBackgroundResource(Resource.Drawable.sgbuttonshape);
                }
                // Queues a redraw through the UI thread's message loop.
                PostInvalidate();
            }
        }

    

    }

}
