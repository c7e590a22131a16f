/*
 * Downloads a URL into memory and reports the result only through the OnFileDownloaded event,
 * since DownloadFile returns nothing. DownloadFile reads the response body in 4096-byte chunks
 * into a MemoryStream. It then raises the event with the bytes if any arrived, or with a failure
 * flag if the body was empty or an exception was thrown. The class is registered with the
 * Xamarin.Forms DependencyService, so shared code reaches it through IDownloader.
 */
using System;
using System.Threading.Tasks;
using Android.Media;
using WelnoZa.Droid.Core;
using WelnoZa.Infrastructure.Interfaces;
using Android.OS;
using Android.Content;
using Android.Widget;
using Android.Support.V7.App;
using Xamarin.Forms;
using System.Net;
using System.IO;

[assembly: Xamarin.Forms.Dependency(typeof(WelnoZa.Droid.Core.FileDownloader_Droid))]
namespace WelnoZa.Droid.Core
{
    public class FileDownloader_Droid : IDownloader
    {
        /// <summary>
        /// Handlers must be attached before DownloadFile is called, because the event is the only
        /// way the caller learns the outcome.
        /// </summary>
        public event EventHandler<DownloadEventArgs> OnFileDownloaded;

        /// <summary>
        /// As an async void method it returns to the caller at the first await and cannot be
        /// awaited; the folder argument is not read.
        /// </summary>
        public async void DownloadFile(string url, string folder)
        {
            try
            {
                int receivedBytes = 0;
                int totalBytes = 0;

                var webClient = new WebClient();

                MemoryStream ms = new MemoryStream();


                byte[] fileBytes;

                using (var stream = await webClient.OpenReadTaskAsync(url))
                {
                    byte[] buffer = new byte[4096];
                    // If Content-Length is missing or not a number, TryParse leaves totalBytes at
                    // 0, so the percentage step below is skipped.
                    Int32.TryParse(webClient.ResponseHeaders[HttpResponseHeader.ContentLength], out totalBytes);

                    while (true)
                    {
                        var bytesRead = await stream.ReadAsync(buffer, 0, buffer.Length);

                        // ReadAsync returns 0 only at the end of the stream.
                        if (bytesRead == 0)
                        {
                            await Task.Yield();//if 0
                            break;
                        }
                        ms.Write(buffer, 0, bytesRead);

                        receivedBytes += bytesRead;
                        if (totalBytes > 0)
                        {
                            // Integer division: for example, 4096 bytes received of 10000 gives
                            // 409600 / 10000 = 40.
                            int percent = (receivedBytes * 100) / (totalBytes);
                        }
                    }
                    ms.Close();

                }
                // ToArray still returns the buffered bytes after a MemoryStream has been closed.
                fileBytes = ms.ToArray();

                // An empty body counts as a failure, just like an exception.
                if (fileBytes.Length != 0)
                {
                    if (OnFileDownloaded != null)
                        OnFileDownloaded(this, new DownloadEventArgs(true, fileBytes));
                }
                else
                {
                    if (OnFileDownloaded != null)
                        OnFileDownloaded(this, new DownloadEventArgs(false));
                }
            }
            catch (Exception exc)
            {
                // Any failure in the request or the read ends here and is reported without bytes.
                if (OnFileDownloaded != null)
                    OnFileDownloaded(this, new DownloadEventArgs(false));
            }
        }

      
    }

}
