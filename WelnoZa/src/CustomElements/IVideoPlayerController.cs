/*
 * Contract for a video player exposing a settable playback status and clip duration.
 */
using System;

namespace WelnoZa.CustomElements
{
    public interface IVideoPlayerController
    {
        VideoStatus Status { get; set; }
        TimeSpan Duration { get; set; }
    }

    public enum VideoStatus
    {
        NotReady,
        Playing,
        Paused
    }
}
