/*
 * Shows a paged list of stars for one subcategory and fetches more as the user scrolls. The
 * constructor binds an observable collection to the flow list and seeds it with the given stars.
 * When the last item appears, LoadMore starts LoadStars on a background task; LoadStars requests
 * the next page, using the current count as the offset, and passes it to DisplayMoreStars. The
 * shared isLoadingMore flag keeps only one fetch running at a time. Tapping an item fetches that
 * star's profile and opens its page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelnoZa.CustomElements;
using WelnoZa.Infrastructure.Behaviors;
using DLToolkit.Forms.Controls;
using WelnoZa.ViewModels;
using WelnoZa.Core;
using WelnoZa.Models;
using TranslationManager = WelnoZa.Core.TranslationManager;
using WelnoZa.Services;
using Xamarin.Essentials;
using WelnoZa.Pages;

namespace WelnoZa.Pages.Stars
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubcategoryStarsList : ContentPage
    {
        /// <summary>
        /// Only DisplayMoreStars adds to this collection, on the main thread, so its Count doubles
        /// as the paging offset.
        /// </summary>
        ObservableCollection<StarViewModel> _stars;
        int _subcategory { get; set; }

        /// <summary>
        /// LoadMore sets this before starting a fetch, and LoadStars clears it on both of its exit
        /// paths.
        /// </summary>
        bool isLoadingMore = false;

        public SubcategoryStarsList(List<StarViewModel> stars, int subcategory, string subcategoryTitle)
        {
            InitializeComponent();

            pageTitle.Text = subcategoryTitle;

            NavigationPage.SetBackButtonTitle(this, string.Empty);
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, true);
            PageBehaviorManager.SetNavigationStyle(Color.FromHex("22222D"), Color.White);

            _stars = new ObservableCollection<StarViewModel>();

            starsList.FlowItemsSource = _stars;
            starsList.FlowItemAppearing += LoadMore;

            _subcategory = subcategory;

            DisplayMoreStars(stars);
        }

        void LoadMore(object sender, ItemVisibilityEventArgs e)
        {
            try
            {
                var items = _stars;

                // Compares by reference with the last element, so only reaching the end of the
                // list triggers a fetch.
                if (items != null && e.Item == items[items.Count - 1])    // is it the last item in the list?
                {
                    // With fewer than four items, no further page is requested; a seed of three
                    // stars stays at three.
                    if (items.Count >= 4)
                    {
                        if (!isLoadingMore)
                        {
                            isLoadingMore = true;
                            // Runs off the UI thread, and because LoadStars is async void, its
                            // errors do not reach the surrounding catch.
                            Task.Run(() =>
                            {
                                LoadStars(_subcategory, true);
                            });
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        async void LoadStars(int category, bool loadMore)
        {
            NetworkAccess accessType = Connectivity.NetworkAccess;
            if (accessType != NetworkAccess.Internet)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert(TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("OK"));
                });
                // Reset so that a later scroll to the end can retry once internet access returns.
                isLoadingMore = false;
                return;
            }

            // With 20 stars shown and a page size of 10, this asks for items 20 to 29.
            var stars = await WelnoZaAPI.GetStarsBySubCategory(category, WelnoZaApplication.Settings.LoadStarsCount, _stars.Count);
            isLoadingMore = false;
            DisplayMoreStars(stars);
        }

        void DisplayMoreStars(List<StarViewModel> stars)
        {
            // Marshalled to the main thread because LoadStars calls this from a background task
            // and the collection drives the UI.
            Device.BeginInvokeOnMainThread(() =>
            {
                foreach (var star in stars)
                {
                    // Skips stars whose Id is already shown, so overlapping pages add no
                    // duplicates.
                    if (!_stars.Any((i) => i.Id == star.Id))
                    {
                        _stars.Add(star);
                    }
                }
            });
        }

        void Back(object sender, EventArgs e)
        {
            this.Navigation.PopAsync(true);
        }

        private async void OpenStarProfile(object sender, EventArgs e)
        {
            NetworkAccess accessType = Connectivity.NetworkAccess;
            if (accessType != NetworkAccess.Internet)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert(TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("OK"));
                });
                return;
            }

            // The sender is the tapped list item, and its StarId selects the profile; a null
            // result leaves the current page in place.
            var star = await WelnoZaAPI.GetStarProfile((sender as SGStarListItem).StarId);

            if (star != null)
            {
                var starPage = new StarsProfilePage(star);
                await Navigation.PushAsync(starPage);
            }
        }
    }
}
