/*
 * Lets a user choose a rating of one to five stars for an order and send it. The constructor that
 * takes an order id stores that id, creates a string command that SetStarRating returns, and puts
 * the five star images into an array. It also makes the page its own binding context. A star tap
 * passes its number as a string to OnStarTapped, which saves it in currentRate and lights the
 * stars up to that number. RateOrder sends the order id with currentRate, then swaps this page for
 * a success or error page.
 */
using System;
using System.Windows.Input;
using WelnoZa.Core;
using WelnoZa.Pages.General;
using WelnoZa.Services;
using WelnoZa.Services.DTOs;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.Orders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RateOrderPage : ContentPage
    {
        /// <summary>
        /// Starts at 1, the star the page shows lit until another is tapped.
        /// </summary>
        int currentRate { get; set; } = 1;
        /// <summary>
        /// The order id sent with the rating. Only the second constructor sets it.
        /// </summary>
        int _orderId { get; set; }
        /// <summary>
        /// Holds star1 to star5 at indexes 0 to 4, so star n sits at index n-1. OnStarTapped relies
        /// on this order.
        /// </summary>
        Image[] StarImages { get; set; }

        Command tapCommand;
        /// <summary>
        /// This constructor leaves the command and StarImages null, so star taps do nothing and
        /// OnStarTapped would throw on the array.
        /// </summary>
        public RateOrderPage()
        {
            InitializeComponent();
        }

        public RateOrderPage(int orderId, string photoUrl)
        {
            // SetStarRating returns this command, so any binding to it calls OnStarTapped with the
            // binding's command parameter string.
            tapCommand = new Command<string>(OnStarTapped);
            _orderId = orderId;
            InitializeComponent();
            // A plain string is given as the source, and Xamarin.Forms turns it into an image
            // source.
            starPhoto.Source = photoUrl;

            StarImages = new Image[5];
            StarImages[0] = star1;
            StarImages[1] = star2;
            StarImages[2] = star3;
            StarImages[3] = star4;
            StarImages[4] = star5;
            // Bindings in the XAML resolve against the page itself, which is how they reach
            // SetStarRating.
            BindingContext = this;
            // The back button and the navigation bar are hidden here, so the Back handler is the
            // only way the page pops itself.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
            Title = "Rate Order";
        }

        private void OnStarTapped(string starNumber)
        {
            int rating = -1;
            // TryParse sets rating to 0 when parsing fails, which replaces the -1. A null or
            // non-numeric parameter therefore gives 0, fails the range check below and leaves the
            // rating and the images as they were.
            int.TryParse(starNumber, out rating);
            
            if(rating >= 1 && rating <= 5)
            {
                //each time new star pressed set old stars as disabled
                currentRate = rating;
                // Case n lights indexes 0 to n-1 and dims the rest. For example, "3" lights star1
                // to star3 and dims star4 and star5. Because of the range check, only 5 can reach
                // default.
                switch (rating)
                {
                    case 1:
                        {
                            StarImages[0].Source = ImageSource.FromFile("icfavorite");
                            StarImages[1].Source = ImageSource.FromFile("icfavorite_disable");
                            StarImages[2].Source = ImageSource.FromFile("icfavorite_disable");
                            StarImages[3].Source = ImageSource.FromFile("icfavorite_disable");
                            StarImages[4].Source = ImageSource.FromFile("icfavorite_disable");
                            break;
                        }
                    case 2:
                        {
                            StarImages[0].Source = ImageSource.FromFile("icfavorite");
                            StarImages[1].Source = ImageSource.FromFile("icfavorite");
                            StarImages[2].Source = ImageSource.FromFile("icfavorite_disable");
                            StarImages[3].Source = ImageSource.FromFile("icfavorite_disable");
                            StarImages[4].Source = ImageSource.FromFile("icfavorite_disable");
                            break;
                        }
                    case 3:
                        {
                            StarImages[0].Source = ImageSource.FromFile("icfavorite");
                            StarImages[1].Source = ImageSource.FromFile("icfavorite");
                            StarImages[2].Source = ImageSource.FromFile("icfavorite");
                            StarImages[3].Source = ImageSource.FromFile("icfavorite_disable");
                            StarImages[4].Source = ImageSource.FromFile("icfavorite_disable");
                            break;
                        }
                    case 4:
                        {
                            StarImages[0].Source = ImageSource.FromFile("icfavorite");
                            StarImages[1].Source = ImageSource.FromFile("icfavorite");
                            StarImages[2].Source = ImageSource.FromFile("icfavorite");
                            StarImages[3].Source = ImageSource.FromFile("icfavorite");
                            StarImages[4].Source = ImageSource.FromFile("icfavorite_disable");
                            break;
                        }
                    default:
                        {
                            StarImages[0].Source = ImageSource.FromFile("icfavorite");
                            StarImages[1].Source = ImageSource.FromFile("icfavorite");
                            StarImages[2].Source = ImageSource.FromFile("icfavorite");
                            StarImages[3].Source = ImageSource.FromFile("icfavorite");
                            StarImages[4].Source = ImageSource.FromFile("icfavorite");
                            break;
                        }
                }
            }
        }

        async void RateOrder(object sender, EventArgs e)
        {
            // Without internet access, a translated alert is shown, nothing is sent and the page
            // stays open.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await DisplayAlert(TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("OK"));
            }
            else
            {
                // If no star was tapped, currentRate still holds its starting value of 1 and that
                // is what gets sent.
                var result = await WelnoZaAPI.RateOrder(new OrderRatingDTO { OrderId = _orderId, Raiting = currentRate });
                SuccessPage success;
                // A true result from the API picks the success page with its translation keys. Any
                // other result picks the error page.
                if (result)
                    success = new SuccessPage(PageType.SUCCESS, "ORDER_RATED_SUCCESS", "ORDER_RATED_SUCCESSFULLY");
                else
                    success = new SuccessPage(PageType.ERROR, "ORDER_RATED_FAIL", "ORDER_RATED_FAIL_MESSAGE");
                // This page is popped before the result page is pushed, so the result page takes
                // its place.
                Navigation.PopAsync();
                Navigation.PushAsync(success);
            }
        }

        void SetFirstStar(object sender, EventArgs e)
        {

        }

        public ICommand SetStarRating
        {
            get { return tapCommand; }
        }

        /// <summary>
        /// Used by the page's own back control, because the navigation bar's back button is hidden.
        /// </summary>
        void Back(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }
    }
}
