/*
 * Event data for a download result: whether the file was saved and, optionally, its bytes. The
 * one-argument constructor chains to the other with Data left null.
 */
using System;
using Xamarin.Essentials;

namespace WelnoZa.Infrastructure.Interfaces
{
    public class DownloadEventArgs : EventArgs
    {
        public bool FileSaved;

        public byte[] Data { get; set; }

        public DownloadEventArgs(bool fileSaved) : this(fileSaved, null)
        {
        }

        public DownloadEventArgs(bool fileSaved, byte[] data)
        {
            FileSaved = fileSaved;
            this.Data = data;
        }
    }
}
