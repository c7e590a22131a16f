// Stand-in for the Plugin.MediaManager package: CrossMediaManager.Current, the device's one
// video player (see MediaManagerImplementation.cs).

namespace Plugin.MediaManager
{
    /// <summary>
    /// Gives the device's video player.
    /// </summary>
    public static class CrossMediaManager
    {
        private static readonly MediaManagerImplementation current = new MediaManagerImplementation();

        public static MediaManagerImplementation Current => current;
    }
}
