/*
 * Opens the platform share sheet through Xamarin.Essentials, with either plain text or a link;
 * each call completes when the share request returns, and the sheet titles are fixed English
 * strings.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace WelnoZa.Core
{
    public static class SharingManager
    {
        public static async Task ShareText(string text)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Text = text,
                Title = "Share Text"
            });
        }

        public static async Task ShareUri(string uri)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = uri,
                Title = "Share Web Link"
            });
        }
    }
}
