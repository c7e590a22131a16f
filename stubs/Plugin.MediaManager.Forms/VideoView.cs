// Stand-in for the Plugin.MediaManager.Forms package: VideoView, the place on a page where the
// device's video player shows its picture. Here it is a plain Xamarin.Forms View.
using Plugin.MediaManager.Abstractions.Enums;
using Xamarin.Forms;

namespace Plugin.MediaManager.Forms
{
    /// <summary>
    /// Shows the video that CrossMediaManager.Current plays.
    /// </summary>
    public class VideoView : View
    {
        public static readonly BindableProperty AspectModeProperty = BindableProperty.Create(
            nameof(AspectMode), typeof(VideoAspectMode), typeof(VideoView), VideoAspectMode.AspectFill);

        public VideoAspectMode AspectMode
        {
            get { return (VideoAspectMode)GetValue(AspectModeProperty); }
            set { SetValue(AspectModeProperty, value); }
        }
    }
}
