/*
 * An Entry with platform-dependent default styling, simple text validation and a bindable
 * ErrorText that notifies through a virtual hook and an event. It also carries bindable image
 * settings and a tap event. The image properties only store values; ImageClicked raises OnImageTap
 * when called from outside.
 */
using System;
using WelnoZa.Infrastructure.Helpers;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGEntry : Entry
    {
        /// <summary>
        /// On iOS the background becomes light grey and on Android transparent, while other
        /// platforms keep the default background. The radius, text colour and placeholder colour
        /// are set on every platform.
        /// </summary>
        public SGEntry()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                BackgroundColor = ColorsHelper.LightGrey;
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                BackgroundColor = Color.Transparent;


            }

            BorderRadius = 6;
            TextColor = Color.White;
            PlaceholderColor = ColorsHelper.Silver;
        }

        public event EventHandler PasswordIconClick;

        public int BorderRadius { get; set; }
        public Color BorderColor { get; set; }
        public string Icon { get; set; }

        /// <summary>
        /// Fails on null or empty text before the regex is checked, and with no regex any non-empty
        /// text passes. Match succeeds if the pattern is found anywhere unless it is anchored, so
        /// "abc1" passes \d but fails ^\d+$.
        /// </summary>
        public bool ValidateField(System.Text.RegularExpressions.Regex regex = null)
        {
            if (string.IsNullOrEmpty(Text))
                return false;

            if (regex != null)
                return regex.Match(Text).Success;

            return true;
        }

        public String ErrorText
        {
            get => (string)GetValue(ErrorTextProperty);
            set => SetValue(ErrorTextProperty, value);
        }

        public static readonly BindableProperty ErrorTextProperty =
            BindableProperty.Create("ErrorText",
                typeof(string),
                typeof(SGEntry),
                defaultValue: null,
                propertyChanged: OnErrorTextChangedInternal);

        /// <summary>
        ///     Fired when the source property changes.
        /// </summary>
        public event EventHandler<TextChangedEventArgs> ErrorTextChanged;

        /// <summary>
        /// Calls the overridable hook before the event, so subclasses react first. A null old or
        /// new value reaches handlers as a null string.
        /// </summary>
        static void OnErrorTextChangedInternal(BindableObject bindable, object oldvalue, object newvalue)
        {
            var ctrl = (SGEntry)bindable;
            ctrl.OnErrorTextChanged(bindable, oldvalue, newvalue);
            ctrl.ErrorTextChanged?.Invoke(ctrl, new TextChangedEventArgs((string)oldvalue, (string)newvalue));
        }

        /// <summary>
        ///     Fires when the source property changes.
        /// </summary>
        /// <param name="bindable">The lyout changing</param>
        /// <param name="oldvalue">The old value</param>
        /// <param name="newvalue">The new value</param>
        protected virtual void OnErrorTextChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        public event EventHandler OnImageTap;

        /// <summary>
        /// Raises OnImageTap with this entry as sender and null arguments, and does nothing when
        /// there are no subscribers.
        /// </summary>
        public void ImageClicked()
        {
            if (OnImageTap != null)
                OnImageTap.Invoke(this, null);
        }

        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create("Image",
                typeof(string),
                typeof(SGEntry),
                defaultValue: string.Empty);

        /// <summary>
        /// Image size defaults to 40 by 40 and alignment to Left, while Image itself defaults to an
        /// empty string rather than null.
        /// </summary>
        public static readonly BindableProperty ImageHeightProperty =
            BindableProperty.Create("ImageHeight",
                typeof(int),
                typeof(SGEntry),
                defaultValue: 40);

        public static readonly BindableProperty ImageWidthProperty =
            BindableProperty.Create("ImageWidth",
                typeof(int),
                typeof(SGEntry),
                defaultValue: 40);

        public static readonly BindableProperty ImageAlignmentProperty =
            BindableProperty.Create("ImageAlignment",
                typeof(ImageAlignment),
                typeof(SGEntry),
                defaultValue: ImageAlignment.Left);

        public int ImageWidth
        {
            get => (int)GetValue(ImageWidthProperty);
            set => SetValue(ImageWidthProperty, value);
        }

        public int ImageHeight
        {
            get => (int)GetValue(ImageHeightProperty);
            set => SetValue(ImageHeightProperty, value);
        }

        public string Image
        {
            get => (string)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public ImageAlignment ImageAlignment
        {
            get => (ImageAlignment)GetValue(ImageAlignmentProperty);
            set => SetValue(ImageAlignmentProperty, value);
        }

        /// <summary>
        /// Plain, non-bindable properties, so setting them raises no change notification.
        /// </summary>
        public object LineColor { get; set; }
        public ErrorDisplay ErrorDisplay { get; set; }
    }
}
