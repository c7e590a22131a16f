/*
 * Android renderer for RoundedEditor that gives the native text field a rounded black outline, a
 * purple caret and an error message taken from ErrorText. OnElementChanged sets up the background
 * and caret, and OnElementPropertyChanged sends each ErrorText change to SetErrorText.
 * SetPurpleCursor is static and internal so other renderers can apply it to their own text fields.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using WelnoZa.CustomElements;

[assembly: ExportRenderer(typeof(RoundedEditor), typeof(WelnoZa.Droid.CustomElements.RoundedEditor_Droid))]
namespace WelnoZa.Droid.CustomElements
{
    public class RoundedEditor_Droid : EditorRenderer
    {
        public RoundedEditor_Droid(Android.Content.Context context):
            base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            // Runs first because the base call creates Control, which the background and caret
            // steps below write to.
            base.OnElementChanged(e);
            RoundedEditor element = (RoundedEditor)Element;

            // Replaces the default background with corners rounded by BorderRadius (cast to float,
            // in pixels) and a 2-pixel black stroke.
            var shape = new Android.Graphics.Drawables.GradientDrawable();
            shape.SetCornerRadius((float)element.BorderRadius);
            shape.SetStroke(2, Color.Black.ToAndroid());

            Control.Background = shape;

            SetPurpleCursor(Control);
        }

        /// <summary>
        /// Gives the text field the purple caret. Android 10 sets the caret drawable through the
        /// public call and blocks TextView's private mCursorDrawableRes field, which older versions
        /// set through JNI.
        /// </summary>
        internal static void SetPurpleCursor(Android.Widget.TextView control)
        {
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Q)
            {
                control.SetTextCursorDrawable(Resource.Drawable.cursor_purple);
            }
            else
            {
                IntPtr textViewClass = Android.Runtime.JNIEnv.FindClass(typeof(Android.Widget.TextView));

                // Looks up the int field (JNI signature "I") by name on the TextView class, then
                // writes the drawable's resource ID into this control's instance.
                IntPtr mCursorDrawableResField = Android.Runtime.JNIEnv.GetFieldID(textViewClass, "mCursorDrawableRes", "I");
                Android.Runtime.JNIEnv.SetField(control.Handle, mCursorDrawableResField, Resource.Drawable.cursor_purple);
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only ErrorText changes are handled here, and every other property is left to the
            // base renderer.
            if (e.PropertyName == RoundedEditor.ErrorTextProperty.PropertyName)
            {
                SetErrorText();
            }
        }
        private void SetErrorText()
        {
            RoundedEditor element = (RoundedEditor)Element;
            // Null or empty ErrorText clears an earlier error.
            if (!string.IsNullOrEmpty(element.ErrorText))
            {
                Control.Error = element.ErrorText;
            }
            else
            {
                Control.Error = null;
            }
        }
    }
}
