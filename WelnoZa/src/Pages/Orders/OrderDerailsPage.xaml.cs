/*
 * Shows one order's details from an OrderDetailsViewModel and plays its video through the shared
 * CrossMediaManager player, downloading the file first when IFileManager reports no local copy. A
 * tap on play goes to PlayVideo; if there is no local copy it starts the downloader, and
 * OnDownloadCompleted saves the file, shows the share icon and calls PlayVideo again, which then
 * plays. Player status changes reach VideoPlayerStatusChanged, which hides the player and may push
 * RateOrderPage. ShowVideo and HideVideo set the isPlaying flag that StopOrderVideo reads. The
 * page also offers sharing, repayment and cancellation, and it subscribes to the player again each
 * time it reappears.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Essentials;
using WelnoZa.Services;
using WelnoZa.ViewModels;
using WelnoZa.Pages.General;
using WelnoZa.Core;
using WelnoZa.Infrastructure.Behaviors;
using WelnoZa.Infrastructure.Interfaces;
using Plugin.MediaManager;
using WelnoZa.CustomElements;

namespace WelnoZa.Pages.Orders
{
    public partial class OrderDerailsPage : ContentPage
    {
        /// <summary>
        /// Set only by the second constructor; the handlers read Id, VideoUrl, PhotoUrl and
        /// RateRequired from it.
        /// </summary>
        private OrderDetailsViewModel _viewModel;

        /// <summary>
        /// OrderVideoExist returns a local path for the order's id, and an empty or null result is
        /// read as "no local copy" by sharing and by playback.
        /// </summary>
        private IFileManager fileManager { get; set; }
        /// <summary>
        /// ShowVideo sets it to true and HideVideo sets it to false, both inside main-thread
        /// callbacks, so the change lands after those methods return.
        /// </summary>
        private bool isPlaying { get; set; }

        /// <summary>
        /// Sets up only the navigation bar; it binds no view model and does not subscribe to the
        /// player.
        /// </summary>
        public OrderDerailsPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            // The built-in back button is hidden; the Back handler pops the page instead.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, true);
            PageBehaviorManager.SetNavigationStyle(Color.FromHex("22222D"), Color.White);
        }

        public OrderDerailsPage(OrderDetailsViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            // The page's XAML bindings resolve against this view model.
            BindingContext = _viewModel;

            NavigationPage.SetBackButtonTitle(this, string.Empty);
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, true);
            PageBehaviorManager.SetNavigationStyle(Color.FromHex("22222D"), Color.White);

            // A completed order shows the play icon, one in process shows only the loader; any
            // other status hides the video area entirely. The checks use only these two statuses,
            // so a new status value needs handling here.
            videoFrame.IsVisible = (viewModel.StatusValue == (int)Models.eOrderStatus.COMPLETED || viewModel.StatusValue == (int)Models.eOrderStatus.IN_PROCCESS);
            playIcon.IsVisible   = viewModel.StatusValue == (int)Models.eOrderStatus.COMPLETED;
            loaderGif.IsVisible  = viewModel.StatusValue != (int)Models.eOrderStatus.COMPLETED;

            // This subscribes to a shared player; OnDisappearing unsubscribes and OnAppearing
            // subscribes again, so only the shown page hears it.
            CrossMediaManager.Current.StatusChanged += VideoPlayerStatusChanged;
            fileManager = DependencyService.Get<IFileManager>();

            orderDetailsTitle.Text = "Order to " + viewModel.StarName;
            // Sharing needs a local file, so the icon stays hidden until OnDownloadCompleted finds
            // one.
            if (string.IsNullOrEmpty(fileManager.OrderVideoExist(_viewModel.Id)))
            {
                shareIcon.IsVisible = false;
                shareIcon.IsEnabled = false;
            }
        }

        /// <summary>
        /// The switch reads the player's current Status rather than the event arguments. Paused and
        /// Stopped may lead to rating, Failed only hides the player, and any other status is
        /// ignored.
        /// </summary>
        private void VideoPlayerStatusChanged(object sender, Plugin.MediaManager.Abstractions.EventArguments.StatusChangedEventArgs e)
        {
            switch (CrossMediaManager.Current.Status)
            {
                case Plugin.MediaManager.Abstractions.Enums.MediaPlayerStatus.Paused:
                    // When a rating is required, both Paused and Stopped push the rating page,
                    // unless one is already on top, so a pause followed by a stop pushes it once.
                    if (_viewModel.RateRequired)
                    {
                        // Both the check and the push run on the main thread, so a second queued
                        // push sees the first RateOrderPage on top and returns.
                        Device.BeginInvokeOnMainThread(() => {
                            if (Navigation.NavigationStack.LastOrDefault() is RateOrderPage)
                                return;
                            var ratePage = new RateOrderPage(_viewModel.Id, _viewModel.PhotoUrl);
                            Navigation.PushAsync(ratePage, true);
                        });
                    }
                    // The player is hidden whether or not a rating is required.
                    HideVideo();
                    break;

                case Plugin.MediaManager.Abstractions.Enums.MediaPlayerStatus.Failed:
                    HideVideo();
                    break;

                case Plugin.MediaManager.Abstractions.Enums.MediaPlayerStatus.Stopped:
                    if (_viewModel.RateRequired)
                    {
                        Device.BeginInvokeOnMainThread(() => {
                            if (Navigation.NavigationStack.LastOrDefault() is RateOrderPage)
                                return;
                            var ratePage = new RateOrderPage(_viewModel.Id, _viewModel.PhotoUrl);
                            Navigation.PushAsync(ratePage, true);
                        });
                    }
                    HideVideo();
                    break;

                default:
                    break;
            }
        }

        //Open repayment page for OrderPaymentPage from OrderDetails page
        private async void PayForOrder(object sender, EventArgs e)
        {
            // When offline, the user only sees a translated alert and no request is sent.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                Device.BeginInvokeOnMainThread(() => { DisplayAlert(
                    TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"),
                    TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"),
                    TranslationManager.CurrentLanguageData.hetValueByKey("OK")); });
            else
            {
                // The repay form is fetched by order id. An empty or null result leaves the user
                // on this page with no message.
                var billingForm = await WelnoZaAPI.GetBillingRepayForm(_viewModel.Id);
                if (!string.IsNullOrEmpty(billingForm))
                {
                    var orderPaymentPage = new OrderPaymentPage(billingForm);
                    Navigation.PushAsync(orderPaymentPage);
                }
            }
        }

        void ShareOrderLink(object sender, EventArgs e)
        {
            // The local path is looked up again at tap time and passed to the platform share call;
            // nothing happens without a local copy.
            string videoLink = fileManager.OrderVideoExist(_viewModel.Id);
            if (!string.IsNullOrEmpty(videoLink))
            {
                fileManager.ShareOrderVideo(videoLink);
            }
        }

        #region Download Video

        /// <summary>
        /// The handler detaches itself first, so the next PlayVideo attaches exactly one fresh
        /// handler. If the file was not saved, or SaveVideo returns false, the video stays hidden
        /// and nothing plays.
        /// </summary>
        private void OnDownloadCompleted(object sender, DownloadEventArgs e)
        {
            ((IDownloader)sender).OnFileDownloaded -= this.OnDownloadCompleted;
            if (e.FileSaved)
            {
                if (fileManager.SaveVideo(e.Data, _viewModel.Id))
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {                        
                        // The local copy now exists, so the share icon hidden by the constructor is
                        // shown.
                        if (!string.IsNullOrEmpty(fileManager.OrderVideoExist(_viewModel.Id)))
                        {
                            shareIcon.IsVisible = true;
                            shareIcon.IsEnabled = true;
                        }
                    });
                    // The local copy now exists, so this call takes PlayVideo's playback branch
                    // instead of downloading again.
                    PlayVideo(null, null);
                }
            }

            Device.BeginInvokeOnMainThread(() => {
            });
        }

        private async void PlayVideo(object sender, EventArgs e)
        {
            // With no local copy this starts a download and returns at once; OnDownloadCompleted
            // resumes playback. The page keeps one handler on the shared downloader until a
            // download completes.
            if (string.IsNullOrEmpty(fileManager.OrderVideoExist(_viewModel.Id)))
            {
                var downloader = DependencyService.Get<IDownloader>();
                if (downloader != null)
                {
                    // Removing before adding keeps a single handler even when play is tapped
                    // several times before the download finishes.
                    downloader.OnFileDownloaded -= this.OnDownloadCompleted;
                    downloader.OnFileDownloaded += this.OnDownloadCompleted;
                    // Each download gets a new GUID-based name; SaveVideo then stores the data
                    // under the order id.
                    downloader.DownloadFile(_viewModel.VideoUrl, Guid.NewGuid().ToString().Replace("=", ""));
                }
            }
            else
            {
                // The view swap is queued on the main thread before playback is awaited.
                ShowVideo();
                await CrossMediaManager.Current.Play(_viewModel.VideoUrl, Plugin.MediaManager.Abstractions.Enums.MediaFileType.Video);
            }
        }

        #endregion

        /// <summary>
        /// Called from player status events, so the UI change is marshalled to the main thread. It
        /// brings back the video frame in place of the player.
        /// </summary>
        private void HideVideo()
        {
            Device.BeginInvokeOnMainThread(() => {
                orderVideoPlayer.IsVisible = false;
                videoFrame.IsVisible = true;
                isPlaying = false;
            });
        }

        private void ShowVideo()
        {
            Device.BeginInvokeOnMainThread(() => {
                orderVideoPlayer.IsVisible = true;
                videoFrame.IsVisible = false;
                isPlaying = true;
            });
        }

        private void StopOrderVideo(object sender, EventArgs e)
        {
            // Stop is skipped until ShowVideo has run, and again once HideVideo has reset the
            // flag.
            if (isPlaying)
            {
                CrossMediaManager.Current.Stop();
            }
        }

        protected override void OnDisappearing()
        {
            // Playback stops whenever the page leaves view, including when RateOrderPage or the
            // payment page is pushed over it.
            CrossMediaManager.Current.Stop();
            CrossMediaManager.Current.StatusChanged -= VideoPlayerStatusChanged;
            base.OnDisappearing();
        }

        /// <summary>
        /// Hears the shared player again, after OnDisappearing let it go.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The constructor already subscribed, so without this removal the first OnAppearing
            // would attach a second copy of the handler and each status change would be handled
            // twice.
            CrossMediaManager.Current.StatusChanged -= VideoPlayerStatusChanged;
            CrossMediaManager.Current.StatusChanged += VideoPlayerStatusChanged;
        }

        void Back(object sender, EventArgs e)
        {
            Navigation.PopAsync(true);
        }

        async void CancelOrder(object sender, EventArgs e)
        {
            // Offline handling is the same as in PayForOrder: an alert and no request.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                Device.BeginInvokeOnMainThread(() => { DisplayAlert(
                    TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"),
                    TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"),
                    TranslationManager.CurrentLanguageData.hetValueByKey("OK")); });
            }
            else
            {
                // Both outcomes of the bool result lead to a SuccessPage, which differs only in
                // PageType and the two keys passed to it.
                var result = await WelnoZaAPI.CancelOrders(_viewModel.Id);
                SuccessPage page;
                if (result)
                {
                    page = new SuccessPage(PageType.SUCCESS, "CANCEL_ORDER_SUCCESS", "CANCEL_ORDER_SUCCESSFULLY");
                }
                else
                {
                    page = new SuccessPage(PageType.ERROR, "CANCEL_ORDER_FAIL", "CANCEL_ORDER_FAIL_MESSAGE");
                }
                // The result page is put below this one, and the pop then shows it in one step.
                Navigation.InsertPageBefore(page, this);
                // After the pop, the details page is off the stack, so going back from the result
                // page returns to the page that opened the order.
                await Navigation.PopAsync(true);
            }
        }
    }
}
