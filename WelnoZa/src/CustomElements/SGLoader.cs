/*
 * A bare View carrying two bindable strings, VideoSource and LoadingText, both defaulting to null.
 * It has no drawing or playback code of its own, so what appears depends on how the view is
 * rendered.
 */
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGLoader : View
    {
        public static readonly BindableProperty VideoSourceProperty =
            BindableProperty.Create("VideoSource",
                typeof(string),
                typeof(SGLoader),
                defaultValue: null);

        public static readonly BindableProperty LoadingTextProperty =
            BindableProperty.Create("LoadingText",
                typeof(string),
                typeof(SGLoader),
                defaultValue: null);

        /// <summary>
        /// Wrappers over the bindable properties, so both values can be set through bindings.
        /// </summary>
        public string VideoSource
        {
            get => (string)GetValue(VideoSourceProperty);
            set => SetValue(VideoSourceProperty, value);
        }

        public string LoadingText
        {
            get => (string)GetValue(LoadingTextProperty);
            set => SetValue(LoadingTextProperty, value);
        }

        public SGLoader()
        {
        }
    }
}
