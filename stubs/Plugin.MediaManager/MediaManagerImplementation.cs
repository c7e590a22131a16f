// Stand-in for the Plugin.MediaManager package: the device's video player.
// Play(url) sets Loading, then reads the whole video: an http(s) url is fetched, anything else is
// read as a local file path (or file:// url). When bytes arrive the status becomes Playing; an
// empty url, a failed request, a missing file or zero bytes make it Failed. Playing lasts until
// Stop(), which sets Stopped. StatusChanged is raised each time the status changes (not when it is
// set to the value it already has), on the thread that set it: the awaited load returns to the
// caller's synchronization context, if it has one. A Stop or a newer Play while a video is loading
// wins over that load.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Plugin.MediaManager.Abstractions;
using Plugin.MediaManager.Abstractions.Enums;
using Plugin.MediaManager.Abstractions.EventArguments;

namespace Plugin.MediaManager
{
    /// <summary>
    /// The one video player of the device.
    /// </summary>
    public class MediaManagerImplementation
    {
        private static readonly HttpClient Http = new HttpClient();

        private readonly object gate = new object();

        private MediaPlayerStatus status = MediaPlayerStatus.Stopped;

        private int request;

        public event StatusChangedEventHandler StatusChanged;

        public MediaPlayerStatus Status
        {
            get
            {
                lock (gate)
                {
                    return status;
                }
            }
        }

        public Task Play(string url)
        {
            return Play(url, MediaFileType.Video);
        }

        public async Task Play(string url, MediaFileType fileType)
        {
            int thisRequest;
            lock (gate)
            {
                thisRequest = ++request;
            }
            SetStatus(MediaPlayerStatus.Loading);
            bool loaded = await Load(url);
            lock (gate)
            {
                if (thisRequest != request)
                {
                    return;
                }
            }
            SetStatus(loaded ? MediaPlayerStatus.Playing : MediaPlayerStatus.Failed);
        }

        public Task Stop()
        {
            lock (gate)
            {
                request++;
            }
            SetStatus(MediaPlayerStatus.Stopped);
            return Task.CompletedTask;
        }

        private void SetStatus(MediaPlayerStatus newStatus)
        {
            lock (gate)
            {
                if (status == newStatus)
                {
                    return;
                }
                status = newStatus;
            }
            StatusChanged?.Invoke(this, new StatusChangedEventArgs(newStatus));
        }

        private static async Task<bool> Load(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            try
            {
                Uri uri;
                if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    using (var response = await Http.GetAsync(uri))
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            return false;
                        }
                        var bytes = await response.Content.ReadAsByteArrayAsync();
                        return bytes.Length > 0;
                    }
                }
                var path = uri != null && uri.IsFile ? uri.LocalPath : url;
                return File.Exists(path) && File.ReadAllBytes(path).Length > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
