/*
 * Android renderer for SGFrame that paints either a horizontal colour gradient or a button
 * drawable behind the frame's content. On a change to any property other than the two colour
 * properties, it swaps the frame's background shape. Colour changes only request a redraw, because
 * DispatchDraw reads StartColor and EndColor from the element on every draw. No colour state is
 * cached between draws. ExportRenderer registers it for SGFrame.
 */
using Android.Content;
using WelnoZa.CustomElements;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using System.ComponentModel;
using Xamarin.Forms.Platform.Android;
using Android.Graphics;
using Android.Graphics.Drawables;

[assembly: Xamarin.Forms.ExportRenderer(typeof(SGFrame), typeof(WelnoZa.Droid.CustomElements.SGFrame_Droid))]
namespace WelnoZa.Droid.CustomElements
{
    public class SGFrame_Droid : FrameRenderer
    {  
        /// <summary>
        /// Set on each new element; the other methods read Element directly instead.
        /// </summary>
        SGFrame customFrame;
        /// <summary>
        /// Both gradient and paint are rebuilt in every DispatchDraw; these fields hold only the
        /// latest ones.
        /// </summary>
        LinearGradient gradient;
        Paint paint;
        public SGFrame_Droid(Context context) : base(context)
        {
            
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Frame> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                customFrame = e.NewElement as SGFrame;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            SGFrame element = (SGFrame)Element;

            // A repaint is enough here, because DispatchDraw picks up the new colours;
            // PostInvalidate may be called from any thread.
            if (e.PropertyName == SGFrame.StartColorProperty.PropertyName || e.PropertyName == SGFrame.EndColorProperty.PropertyName)
            {
                PostInvalidate();
            }
            else
            {
                // Mapping: top only gives myframe_top, bottom only gives myframe_mid_bot, both
                // give myframe, and neither gives myframe_all_mid.
                if (element.TopRounded && !element.BotRounded)
                {
                    SetBackgroundResource(Resource.Drawable.myframe_top);
                }
                else if (!element.TopRounded && element.BotRounded)
                {
                    SetBackgroundResource(Resource.Drawable.myframe_mid_bot);
                }
                else if (element.TopRounded && element.BotRounded)
                {
                    SetBackgroundResource(Resource.Drawable.myframe);
                }
                else
                {
                    SetBackgroundResource(Resource.Drawable.myframe_all_mid);
                }
            }
        }

        protected override void DispatchDraw(Android.Graphics.Canvas canvas)
        {

            SGFrame element = (SGFrame)Element;

            if (!element.IsCategoryButton)
            {
                var startColor = element.StartColor.ToAndroid();
                var endColor = element.EndColor.ToAndroid();

                // The gradient runs from x=0 to x=Width along y=0, so it is horizontal; with a
                // width of 300, the start colour is at x=0 and the end colour at x=300, and Mirror
                // reflects it beyond that range.
                gradient = new LinearGradient(0, 0, Width, 0, startColor, endColor, Shader.TileMode.Mirror);
                paint = new Paint() { Dither = true };
                paint.SetShader(gradient);

                // DrawPaint fills the whole canvas before base.DispatchDraw draws the children, so
                // the content appears on top of the gradient.
                canvas.DrawPaint(paint);

                base.DispatchDraw(canvas);
            }
            else
            {
                base.DispatchDraw(canvas);
                // Equal start and end colours select the green button background; different
                // colours select the orange one.
                if (element.StartColor == element.EndColor)
                    SetBackgroundResource(Resource.Drawable.sg_button_green_background);
                else
                    SetBackgroundResource(Resource.Drawable.sg_button_orange_background);
            }


        }

        /// <summary>
        /// Strokes a clockwise rounded rectangle over the full width and height with 150-unit
        /// corner radii in #A7AE22; the using blocks dispose the Java peer objects.
        /// </summary>
        private void DrawOutline(Android.Graphics.Canvas canvas, int width, int height, float cornerRadius)
        {
            using (Paint paint = new Paint() { AntiAlias = true })
            {
                using (Path path = new Path())
                {
                    using (Path.Direction direction = Path.Direction.Cw)
                    {
                        using (Paint.Style style = Paint.Style.Stroke)
                        {
                            using (RectF rect = new RectF(0, 0, width, height))
                            {
                                float rx = 150;
                                float ry = 150;
                                path.AddRoundRect(rect, rx, ry, direction);
                                paint.SetStyle(style);
                                paint.Color = Android.Graphics.Color.ParseColor("#A7AE22");
                                canvas.DrawPath(path, paint);

                            }
                        }
                    }
                }
            }
        }
    }
}
