/*
 * Draws a vertical gradient behind the children of an SGGradientStacklayout on Android.
 * OnElementChanged copies the element's StartColor and EndColor into this renderer's properties.
 * DispatchDraw then paints the gradient from those copies before drawing the children. Colours
 * changed on the element later are not seen, because only OnElementChanged copies them.
 */
using System;
using Android.Content;
using WelnoZa.CustomElements;
using Android.Util;
using Xamarin.Forms.Platform.Android;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Xamarin.Forms;

[assembly: ExportRenderer(typeof(SGGradientStacklayout), typeof(WelnoZa.Droid.CustomElements.SGStarListItemBottomTitle_Droid))]
namespace WelnoZa.Droid.CustomElements
{
    class SGStarListItemBottomTitle_Droid : VisualElementRenderer<StackLayout>
    {
        Xamarin.Forms.Color StartColor { get; set; }
        Xamarin.Forms.Color EndColor { get; set; }

        public SGStarListItemBottomTitle_Droid(Context context) : base(context)
        {
           
        }

        protected override void DispatchDraw(Android.Graphics.Canvas canvas)
        {
            var startColor = StartColor.ToAndroid();
            var endColor = EndColor.ToAndroid();

            // The gradient runs from y=0 to y=Height, so it is vertical: with a height of 80, the
            // start colour is at the top, the end colour is at y=80, and the midpoint blend is at
            // y=40.
            var gradient = new LinearGradient(0, 0, 0, Height, startColor, endColor, Shader.TileMode.Mirror);
            Paint paint = new Paint() { Dither = true };
            paint.SetShader(gradient);

            canvas.DrawPaint(paint);
            
            base.DispatchDraw(canvas);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<StackLayout> e)
        {
            base.OnElementChanged(e);

            // Colours are read for each attached element, so a reused renderer draws the new
            // element's gradient.
            if (Element == null)
            {
                return;
            }

            try
            {
                WelnoZa.CustomElements.SGGradientStacklayout element = e.NewElement as WelnoZa.CustomElements.SGGradientStacklayout;
                // If NewElement is not an SGGradientStacklayout, element is null, and the
                // exception is swallowed below, leaving the colours that were set before.
                StartColor = element.StartColor;
                EndColor = element.EndColor;

            }
            catch (Exception)
            {
            }
        }
    }
}
