// Stand-in for the Xamarin.Essentials package: Share. There is no share sheet here, so each
// request is checked as the package checks it and then recorded in Share.Requests, in order.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// A text or a link to share.
    /// </summary>
    public class ShareTextRequest
    {
        public string Text { get; set; }

        public string Uri { get; set; }

        public string Title { get; set; }
    }

    /// <summary>
    /// The device's share sheet; every request it receives is kept in Requests.
    /// </summary>
    public static class Share
    {
        private static readonly List<ShareTextRequest> requests = new List<ShareTextRequest>();

        /// <summary>
        /// A copy of the requests made so far, oldest first.
        /// </summary>
        public static IReadOnlyList<ShareTextRequest> Requests
        {
            get
            {
                lock (requests)
                {
                    return requests.ToArray();
                }
            }
        }

        public static Task RequestAsync(ShareTextRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            if (string.IsNullOrEmpty(request.Text) && string.IsNullOrEmpty(request.Uri))
            {
                throw new ArgumentNullException(nameof(request.Text));
            }
            lock (requests)
            {
                requests.Add(request);
            }
            return Task.CompletedTask;
        }
    }
}
