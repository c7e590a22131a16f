// Stand-in for the Plugin.MediaManager package: the player's states, file types, aspect modes,
// and its status event.
using Plugin.MediaManager.Abstractions.EventArguments;

namespace Plugin.MediaManager.Abstractions.Enums
{
    /// <summary>
    /// What the player is doing.
    /// </summary>
    public enum MediaPlayerStatus
    {
        Stopped,
        Paused,
        Playing,
        Loading,
        Buffering,
        Failed
    }

    /// <summary>
    /// The kind of media a url points at.
    /// </summary>
    public enum MediaFileType
    {
        Video
    }

    /// <summary>
    /// How a video fills its view.
    /// </summary>
    public enum VideoAspectMode
    {
        AspectFill
    }
}

namespace Plugin.MediaManager.Abstractions.EventArguments
{
    using Plugin.MediaManager.Abstractions.Enums;

    /// <summary>
    /// The player's new status.
    /// </summary>
    public class StatusChangedEventArgs : System.EventArgs
    {
        public StatusChangedEventArgs(MediaPlayerStatus status)
        {
            Status = status;
        }

        public MediaPlayerStatus Status { get; }
    }
}

namespace Plugin.MediaManager.Abstractions
{
    /// <summary>
    /// Handles the player's StatusChanged event.
    /// </summary>
    public delegate void StatusChangedEventHandler(object sender, StatusChangedEventArgs e);
}
