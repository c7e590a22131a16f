/*
 * Shows one star's profile (photo, rating, price, public message and video message) together with
 * a form for ordering a video from that star. The star's data is written straight into labels,
 * while the order form binds to a NewOrderViewModel that is prefilled from the logged-in user. The
 * app-wide CrossMediaManager player drives the media area: its status events switch between the
 * photo and the video and keep isVideoPlaying in step, and the page subscribes on construction and
 * appearing and unsubscribes on disappearing. Submitting validates the form, checks connectivity,
 * places the order and opens the payment page with the returned response.
 */
using Plugin.MediaManager;
using Plugin.MediaManager.Abstractions;
using Plugin.MediaManager.Abstractions.EventArguments;
using Plugin.MediaManager.Abstractions.Enums;
using WelnoZa.Core;
using WelnoZa.Pages.Account;
using WelnoZa.Pages.General;
using WelnoZa.Pages.Orders;
using WelnoZa.Services;
using WelnoZa.Services.DTOs;
using WelnoZa.ViewModels;
using System;
using System.ComponentModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.Stars
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StarsProfilePage : ContentPage
    {
        /// <summary>
        /// Mirrors the player state so PlayStarVideoMessage knows whether a tap should start or
        /// stop the video.
        /// </summary>
        bool isVideoPlaying { get; set; }
        /// <summary>
        /// Stays null when the page is built with the parameterless constructor.
        /// </summary>
        StarViewModel starViewModel;
        private string _paymentForm { get; set; }
        NewOrderViewModel newOrderViewModel;

        public StarsProfilePage()
        {
            InitializeComponent();

            //Foring Nav bar to Hide.
            this.starProfilePhoto.PropertyChanged += CheckProperty;
            this.starProfilePhoto.Unfocused += ProfilePhotoUnfocused;

            CrossMediaManager.Current.StatusChanged += VideoPlayerStatusChanged;
            // Built without a star, this page has no video to play.
            if (starViewModel != null)
                CrossMediaManager.Current.Play(starViewModel.VideoMessage);
        }
        /// <summary>
        /// Reads the player's current Status rather than the event args. Loading and Buffering are
        /// treated like Playing, so the photo and play icon disappear as soon as playback starts.
        /// Failed shows the photo again but keeps the play icon hidden.
        /// </summary>
        private void VideoPlayerStatusChanged(object sender, StatusChangedEventArgs e)
        {
            switch (CrossMediaManager.Current.Status)
            {
                case MediaPlayerStatus.Playing:
                    {
                        mediaBlock.IsVisible = false;

                        starVideo.IsVisible = true;
                        starProfilePhoto.IsVisible = false;
                        playicon.IsVisible = false;
                        isVideoPlaying = true;
                        break;
                    }
                case MediaPlayerStatus.Paused:
                case MediaPlayerStatus.Stopped:
                    {
                        mediaBlock.IsVisible = true;
                        starVideo.IsVisible = false;
                        starProfilePhoto.IsVisible = true;
                        playicon.IsVisible = true;
                        isVideoPlaying = false;
                        break;
                    }
                case MediaPlayerStatus.Loading:
                case MediaPlayerStatus.Buffering:
                    {
                        mediaBlock.IsVisible = false;
                        starVideo.IsVisible = true;
                        starProfilePhoto.IsVisible = false;
                        playicon.IsVisible = false;
                        isVideoPlaying = true;
                        break;
                    }
                case MediaPlayerStatus.Failed:
                    {
                        mediaBlock.IsVisible = true;
                        isVideoPlaying = false;
                        starVideo.IsVisible = false;
                        starProfilePhoto.IsVisible = true;
                        playicon.IsVisible = false;
                        break;
                    }
            }
        }


        private void ProfilePhotoUnfocused(object sender, FocusEventArgs e)
        {
        }

        /// <summary>
        /// Reacts only to IsVisible changes: the bar is hidden while the photo shows and shown
        /// while the video shows.
        /// </summary>
        void CheckProperty(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName)
            {
                if (this.starProfilePhoto.IsVisible)
                {
                    NavigationPage.SetHasNavigationBar(this, false);

                }
                else
                {
                    NavigationPage.SetHasNavigationBar(this, true);

                }

            }
        }

        public StarsProfilePage(StarViewModel starVM)
        {
            InitializeComponent();

            // Cleared before DisplayStarData runs, so the public message label shows an empty
            // string.
            starVM.PublicMessage = "";
            this.starViewModel = starVM;
            this.starViewModel.StarMaximumRating = starVM.StarMaximumRating;
            this.starViewModel.StarRating = starVM.StarRating;
            this.DisplayStarData();
            // The compact header name, rating and icon start hidden; ContentScrolled reveals them
            // once the photo is scrolled past.
            starNameLabel.IsVisible = false;
            topStarRating.IsVisible = false;
            topStarIcon.IsVisible = false;


            NavigationPage.SetHasBackButton(this, false);
            // With no back button and no bar, the Back handler is the way out of this page.
            NavigationPage.SetHasNavigationBar(this, false);

            newOrderViewModel = new NewOrderViewModel();
            // Runs before BindingContext is set, so the form's first binding already holds the
            // user's details.
            SetUserDetails();
            BindingContext = newOrderViewModel;

            CrossMediaManager.Current.StatusChanged += VideoPlayerStatusChanged;
            // Both branches subscribe SetOrderType; the only difference is that Refresh gets the
            // negation of VideoOrderEnable.
            if (!starVM.OrderSettings.VideoOrderEnable)
            {
                OrderTypePicker.OnPickerSelect += SetOrderType;
                OrderTypePicker.Refresh(true);
            }
            else
            {
                OrderTypePicker.OnPickerSelect += SetOrderType;
                OrderTypePicker.Refresh(false);
            }


        }
        /// <summary>
        /// When no user is logged in, the contact fields keep the view model's defaults.
        /// </summary>
        void SetUserDetails()
        {
            if (Models.User.CurrentUser.IsLoggedIn)
            {
                this.newOrderViewModel.ContactName = Models.User.CurrentUser.FullName;
                this.newOrderViewModel.PhoneNumber = Models.User.CurrentUser.PhoneNumber;
                this.newOrderViewModel.Email = Models.User.CurrentUser.Email;
            }
        }
        /// <summary>
        /// Strings are concatenated without separators where shown: a rating of 4 out of 5 gives
        /// "4/5", and currency code "USD" with price 25 gives "USD25".
        /// </summary>
        void DisplayStarData()
        {
            this.starName.Text = this.starViewModel.FirstName + " " + this.starViewModel.LastName;
            this.starRating.Text = this.starViewModel.StarRating.ToString() + "/" + this.starViewModel.StarMaximumRating.ToString();
            this.starPublicMessage.Text = this.starViewModel.PublicMessage;
            this.starPrice.Text = this.starViewModel.CurrencyCode + this.starViewModel.VideoPrice.ToString();

            this.starProfilePhoto.Source = this.starViewModel.ProfielPhotoUrl;

            this.starNameLabel.Text = this.starViewModel.FirstName + " " + this.starViewModel.LastName;
            this.topStarRating.Text = this.starViewModel.StarRating.ToString() + "/" + this.starViewModel.StarMaximumRating.ToString();
        }


        /// <summary>
        /// Stops silently if Validate fails. The alert is marshalled to the main thread.
        /// </summary>
        async private void SGButton_Clicked(object sender, EventArgs e)
        {
            bool isValidData = this.newOrderViewModel.Validate();

            if (isValidData)
            {

                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        this.DisplayAlert(TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"),
                                                TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"),
                                                TranslationManager.CurrentLanguageData.hetValueByKey("OK"));
                    });
                }
                else
                {
                    // The first and last arguments are passed as empty strings; the star is
                    // identified by starViewModel.Id.
                    string respone = await WelnoZaAPI.MakeOrder(string.Empty,
                                                                  this.newOrderViewModel.ContactName,
                                                                  this.newOrderViewModel.Message,
                                                                  this.newOrderViewModel.PhoneNumber,
                                                                  this.newOrderViewModel.Email,
                                                                  this.newOrderViewModel.Subject,
                                                                  starViewModel.Id,
                                                                  this.newOrderViewModel.OrderType,
                                                                  string.Empty);


                    // A null or empty response leaves the user on this page with no message;
                    // otherwise the response string is handed to OrderPaymentPage.
                    if (!String.IsNullOrEmpty(respone))
                    {
                        OrderPaymentPage orderPaymentPage = new OrderPaymentPage(respone);
                        await this.Navigation.PushAsync(orderPaymentPage);
                    }
                }
            }

        }


        private void ShowTermsOfUse(object sender, EventArgs e)
        {
            TermsOfUsePage termsOfUsePage = new TermsOfUsePage();
            // Not awaited, so the handler returns before the push completes.
            this.Navigation.PushAsync(termsOfUsePage);
        }

        private void Back(object sender, EventArgs e)
        {
            this.Navigation.PopAsync(true);
        }

        /// <summary>
        /// The flag is set before Play is awaited, so a second tap during loading goes to the Stop
        /// branch. Here the photo is not hidden directly; the Loading and Playing branches of the
        /// status handler do that.
        /// </summary>
        async private void PlayStarVideoMessage(object sender, EventArgs e)
        {
            if (!isVideoPlaying)
            {
                mediaBlock.IsVisible = false;

                starVideo.IsVisible = true;
                playicon.IsVisible = false;
                isVideoPlaying = true;
                await CrossMediaManager.Current.Play(this.starViewModel.VideoMessage, MediaFileType.Video);
            }
            else
            {
                isVideoPlaying = false;

                // A stopped player raises a status change whose Paused/Stopped branch restores the
                // photo and play icon.
                await CrossMediaManager.Current.Stop();
            }
        }

        /// <summary>
        /// The player is shared across the app, so it is stopped and unhooked here; otherwise its
        /// events would keep updating this page's controls after it has left the screen.
        /// </summary>
        protected override void OnDisappearing()
        {
            isVideoPlaying = false;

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
            // The constructor has already subscribed, so removing first keeps a single
            // subscription and the handler runs once per status change.
            CrossMediaManager.Current.StatusChanged -= VideoPlayerStatusChanged;
            CrossMediaManager.Current.StatusChanged += VideoPlayerStatusChanged;
        }

        private void ContentScrolled(object sender, ScrolledEventArgs e)
        {
            // Strict comparison: with a 300-unit photo, ScrollY 300 keeps the header transparent,
            // while 320 turns it dark and shows the compact name and rating.
            if (this.scrollView.ScrollY > this.starProfilePhoto.Height)
            {
                this.starNameLabel.IsVisible = true;
                this.headerBar.BackgroundColor = Color.FromHex("22222D");
                this.topStarRating.IsVisible = true;
                this.topStarIcon.IsVisible = true;

            }
            else
            {
                this.starNameLabel.IsVisible = false;
                this.headerBar.BackgroundColor = Color.Transparent;
                this.topStarRating.IsVisible = false;
                this.topStarIcon.IsVisible = false;
            }
        }
        /// <summary>
        /// Casts the event args to PickerSelect; a null Selectedkey leaves the current OrderType
        /// unchanged.
        /// </summary>
        void SetOrderType(object sender, EventArgs e)
        {

            if (((CustomElements.PickerSelect)e).Selectedkey != null)
            {
                newOrderViewModel.OrderType = (eOrderType)((CustomElements.PickerSelect)e).Selectedkey;
            }
        }


        /// <summary>
        /// Pushes a fresh LoginPage on top of this one, so returning pops back to this profile.
        /// </summary>
        async private void LoginRedirect(object sender, EventArgs e)
        {
            LoginPage loginPage = new LoginPage();
            await this.Navigation.PushAsync(loginPage);
        }
    }
}
