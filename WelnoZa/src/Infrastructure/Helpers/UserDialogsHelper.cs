/*
 * Static helpers holding a busy flag and a navigation reference shared across the app. ShowLoading
 * sets the flag from a callback queued on the main thread, while HideLoading clears it at once on
 * the caller's thread; Init resets it to false.
 */
using System;
using Xamarin.Forms;

namespace WelnoZa.Infrastructure.Helpers
{
    public static class UserDialogsHelper
    {

        /// <summary>
        /// Public and settable; ShowLoader and HideLoader return early while it is null.
        /// </summary>
        public static INavigation _navigation { get; set; }

        static bool isBusy { get; set; }

        public static void Init()
        {
            isBusy = false;
        }

        public static void ShowLoading()
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (isBusy)
                        return;

                    isBusy = true;

                });
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Because the clear is not queued, a HideLoading that runs before an earlier ShowLoading's
        /// callback reaches the main thread leaves the flag set afterwards.
        /// </summary>
        public static void HideLoading()
        {
            try
            {
                isBusy = false;
                Device.BeginInvokeOnMainThread(() =>
                {
                    return;
                });
            }
            catch (Exception)
            {
                
            }

        }

        public static void ShowLoader()
        {
            try
            {
                if (_navigation == null) return;
            }
            catch (Exception)
            {
                
            }
        }

        public static void HideLoader()
        {
            try
            {
                if (_navigation == null) return;
            }
            catch (Exception)
            {
                
            }
        }
    }
}
