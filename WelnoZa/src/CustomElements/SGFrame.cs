/*
 * A Frame that carries bindable gradient colours and a SubCategoryId plus plain rounding flags. A
 * gesture recognizer attached in its constructor turns taps into a Clicked event.
 */
using System;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGFrame : Frame
    {
        public bool IsCategoryButton { get; set; }

        public static readonly BindableProperty StartColorProperty =
           BindableProperty.Create("StartColor",
               typeof(Color),
               typeof(SGEntry),
               defaultValue: null);

        /// <summary>
        /// Bindable, so each set from SGCategoryTabItem's Activate or Deactivate raises a
        /// property-changed notification for StartColor.
        /// </summary>
        public Color StartColor
        {
            get => (Color)GetValue(StartColorProperty);
            set => SetValue(StartColorProperty, value);
        }

        public static readonly BindableProperty EndColorProperty =
          BindableProperty.Create("EndColor",
              typeof(Color),
              typeof(SGEntry),
              defaultValue: null);

        public Color EndColor
        {
            get => (Color)GetValue(EndColorProperty);
            set => SetValue(EndColorProperty, value);
        }

        public bool TopRounded { get; set; }
        public bool BotRounded { get; set; }

        public event EventHandler Clicked;

        public static readonly BindableProperty SubCategoryIdProperty =
           BindableProperty.Create("SubCategoryId",
               typeof(int),
               typeof(SGFrame),
               defaultValue: 0);

        public int SubCategoryId
        {
            get => (int)GetValue(SubCategoryIdProperty);
            set => SetValue(SubCategoryIdProperty, value);
        }

        /// <summary>
        /// The recognizer is added once per instance, and every tap on the frame then calls OnTap.
        /// </summary>
        public SGFrame()
        {
            var tapGestureRecognizer = new TapGestureRecognizer(OnTap);
            GestureRecognizers.Add(tapGestureRecognizer);
        }

        /// <summary>
        /// Passes this frame as sender and null arguments. With no subscribers the tap does
        /// nothing.
        /// </summary>
        private void OnTap(View arg1, object arg2)
        {
            if (Clicked != null)
                Clicked.Invoke(this, null);
        }
    }
}
