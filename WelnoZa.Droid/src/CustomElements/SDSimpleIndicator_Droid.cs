/*
 * Renders a BoxView as a filled, anti-aliased blue shape with fully rounded corners instead of the
 * default box. OnElementChanged requires equal width and height requests and turns drawing on, so
 * Android then calls Draw to paint the shape.
 */
using System;
using Android.Content;
using Android.Graphics;
using WelnoZa.CustomElements;
using WelnoZa.Infrastructure.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(SDSimpleIndicator), typeof(WelnoZa.Droid.CustomElements.SDSimpleIndicator_Droid))]
namespace WelnoZa.Droid.CustomElements
{
    public class SDSimpleIndicator_Droid : VisualElementRenderer<BoxView>
    {
        public SDSimpleIndicator_Droid(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(
            ElementChangedEventArgs<BoxView> e)
        {
            base.OnElementChanged(e);

            if (Element == null)
            {
                return;
            }

            // The requests are compared as floats, and any difference throws, so the element must
            // be sized square.
            if ((float)Element.WidthRequest !=
                (float)Element.HeightRequest)
            {
                throw new Exception(
                    "HeightRequest and WidthRequest are not the same in Redacted.Droid.Renderers.CircleRenderer"
                );
            }

            // Clearing the will-not-draw flag makes Android call Draw on this view, and Invalidate
            // asks for the first pass.
            SetWillNotDraw(false);
            Invalidate();
        }

        public override void Draw(Canvas canvas)
        {
            var drawingRect = new Android.Graphics.Rect();
            var paint = new Paint()
            {
                Color = ColorsHelper.Blue59.ToAndroid(),
                AntiAlias = true
            };

            GetDrawingRect(drawingRect);
            // A radius of twice the width (40 for WidthRequest 20) is larger than half the side on
            // usual screen densities, so the rounded rectangle comes out as a circle.
            var cornerRadius = (float)Element.WidthRequest * 2;
            canvas.DrawRoundRect(new RectF(drawingRect),
                cornerRadius, cornerRadius, paint);
        }
    }
}
