/*
 * View that implements IVideoPlayerController through plain Status and Duration properties, which
 * raise no change notifications.
 */
using System;
using WelnoZa.Models;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGVideoPlayer : View, IVideoPlayerController
    {
        public VideoStatus Status { get; set; }

        public TimeSpan Duration { get; set; }
    }
}
