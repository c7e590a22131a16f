/*
 * Android renderer for SGEntry that gives the native entry a custom background, a purple caret, an
 * optional scaled icon at its start or end, and an error message taken from ErrorText.
 * OnElementChanged does the setup once, when an element is first attached, and keeps that element
 * in a field that GetDrawable reads for the icon size. OnElementPropertyChanged sends ErrorText
 * changes to SetErrorText.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using WelnoZa.CustomElements;
using R = Android.Resource;

[assembly: ExportRenderer(typeof(SGEntry), typeof(WelnoZa.Droid.CustomElements.SGEntry_Droid))]
namespace WelnoZa.Droid.CustomElements
{
    public class SGEntry_Droid : EntryRenderer
    {
        /// <summary>
        /// Assigned in OnElementChanged before GetDrawable runs, which reads ImageWidth and
        /// ImageHeight from it.
        /// </summary>
        WelnoZa.CustomElements.SGEntry element;

        private bool _hasError;
        public Android.Views.View.IOnTouchListener TouchListener { get; private set; }

        public SGEntry_Droid(Android.Content.Context context)
            : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {

            base.OnElementChanged(e);



            // The caret is set before the early return below.
            RoundedEditor_Droid.SetPurpleCursor(Control);


            // Setup runs only for a newly attached element. A swap from an old element, or a
            // detach where the new element is null, returns here.
            if (e.OldElement != null || e.NewElement == null)
            {
                return;
            }
            element = (WelnoZa.CustomElements.SGEntry)Element;

            element.LineColor = Xamarin.Forms.Color.Lime.ToAndroid();

            if (!string.IsNullOrEmpty(element.Image))
            {
                Drawable img = GetDrawable(element.Image);
                // Relative placement puts Left at the text's start and Right at its end, so the
                // sides swap in right-to-left layouts. Any other alignment sets no icon but still
                // attaches the touch listener.
                switch (element.ImageAlignment)
                {
                    case ImageAlignment.Left:
                        Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(img, null, null, null);
                        break;
                    case ImageAlignment.Right:
                        Control.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, img, null);
                        break;
                }
                Control.SetOnTouchListener(new OnDrawableTouchListener(element));
            }
            // Gap of 25 pixels between the icon and the text.
            Control.CompoundDrawablePadding = 25;

            if (Control != null)
            {
                Control.SetBackgroundResource(Resource.Drawable.sgentryshape);
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == SGEntry.ErrorTextProperty.PropertyName)
            {
                SetErrorText();
            }
        }

        private void YTR(object sender, EventArgs e)
        {
        }

        private void SetErrorText()
        {
            var entryElement = (WelnoZa.CustomElements.SGEntry)Element;
            // Null or empty ErrorText clears an earlier error.
            _hasError = !string.IsNullOrEmpty(entryElement.ErrorText);
            if (_hasError)
            {
                Control.Error = entryElement.ErrorText;
            }
            else
            {
                Control.Error = null;
            }
        }
        private BitmapDrawable GetDrawable(string imageEntryImage)
        {

            // Finds the drawable by name in this app's package. The resource must be a bitmap,
            // because the cast below throws for any other drawable type.
            int imageResourceId = this.Resources.GetIdentifier(imageEntryImage, "drawable", Context.PackageName);
            Drawable drawable = ContextCompat.GetDrawable(Context, imageResourceId);
            Bitmap bitmap = ((BitmapDrawable)drawable).Bitmap;
            // Rescales to four times the requested size, so ImageWidth 20 and ImageHeight 10 give
            // an 80 by 40 pixel icon, with filtering on.
            return new BitmapDrawable(this.Resources, Bitmap.CreateScaledBitmap(bitmap, element.ImageWidth * 4, element.ImageHeight * 4, true));

        }

    }
}
