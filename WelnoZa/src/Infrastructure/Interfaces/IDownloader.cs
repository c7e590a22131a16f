/*
 * Contract for downloading a URL into a folder, with completion reported through an event.
 */
using System;

namespace WelnoZa.Infrastructure.Interfaces
{
    public interface IDownloader
    {
        void DownloadFile(string url, string folder);

        event EventHandler<DownloadEventArgs> OnFileDownloaded;
    }
}
