/*
 * Runs a star search page. The constructor shows either the Android or the iOS search bar, wires
 * that bar's text, cancel and search-button events, and binds the popular-searches list and the
 * results list. Pressing search queries the star manager on a background thread, then fills the
 * shared results collection on the main thread and swaps the popular list for the results list.
 * Tapping a popular entry copies its name into the visible search bar, and tapping a result loads
 * that star's profile and pushes a profile page.
 */
using CarouselView.FormsPlugin.Abstractions;
using DLToolkit.Forms.Controls;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using WelnoZa.CustomElements;
using WelnoZa.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.Stars
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StarSearchPage : ContentPage
    {
        /// <summary>
        /// Bound once to the results list in the constructor, then cleared and refilled in place
        /// and never replaced, so the binding keeps tracking it.
        /// </summary>
        ObservableCollection<StarViewModel> starsResult; 
        public StarSearchPage()
        {
            InitializeComponent();

            // Only the bar for the current platform is shown and given handlers; the other stays
            // hidden with none, so code that sets search text must choose the bar by platform the
            // same way.
            if (Device.RuntimePlatform == Device.Android)
            {
                androidSearch.IsVisible = true;
                iosSearch.IsVisible = false;
                starSearchBarr.Focus();

                starSearchBarr.TextChanged += SearchStringEntered;
                starSearchBarr.CancelClicked += Cancel;
                starSearchBarr.SearchButtonPressed += DoSearch;
            }
            else
            {
                androidSearch.IsVisible = false;
                iosSearch.IsVisible = true;
                starSearchBar.Focus();

                starSearchBar.TextChanged += SearchStringEntered;
                starSearchBar.CancelClicked += Cancel;
                starSearchBar.SearchButtonPressed += DoSearch;
            }
            

            starsResult = new ObservableCollection<StarViewModel>();
            
            popularSearch.ItemsSource = Core.StarsManager.PopularStarsSearch;
            results.ItemsSource = starsResult;

            popularSearch.ItemSelected += PopularSearchSelected;
            results.ItemSelected += OpenStarProfilePage;

            NavigationPage.SetBackButtonTitle(this, string.Empty);
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }

        private void DoSearch(object sender, EventArgs e)
        {
            SGSearchBar searchBar = (SGSearchBar)sender;
            if (searchBar != null)
            {
                // The text is read here, on the UI thread, before the background task starts, so
                // the task never touches the control.
                string searchText = searchBar.Text;

                // The search runs on a thread-pool thread, which is why DisplaySearchResult queues
                // its UI work onto the main thread.
                Task.Run(async () => {

                    var result = await Core.StarsManager.SearchStar(searchText);
                    DisplaySearchResult(result);
                });
            }
        }

        private void DisplaySearchResult(List<StarViewModel> stars)
        {
            // Both this visibility change and the refill below are queued to the main thread and
            // run in the order queued.
            SwitchSearchContentView(false);
            
            Device.BeginInvokeOnMainThread(() =>
            {
                starsResult.Clear();
                foreach (var item in stars)
                {
                    starsResult.Add(item);
                }
            });          
        }

        private void SwitchSearchContentView(bool showPopualMode)
        {
            // Only the results branch hides PopularTitle; the popular branch does not show it
            // again.
            if (showPopualMode)
                Device.BeginInvokeOnMainThread(() =>
                {
                    popularSearch.IsVisible = true;
                    results.IsVisible = false;
                });
            else
                Device.BeginInvokeOnMainThread(() => {
                    popularSearch.IsVisible = false;
                    PopularTitle.IsVisible = false;
                    results.IsVisible = true;
                });

        }

        private void Cancel(object sender, EventArgs e)
        {
            this.Navigation.PopAsync(true);
        }

        private void SearchStringEntered(object sender, TextChangedEventArgs e)
        {
            // Only a null new value closes the page, and it closes with a modal pop, unlike
            // Cancel, which pops from the navigation stack.
            if (e.NewTextValue == null)
            {
                //Cancel
                this.Navigation.PopModalAsync(true);
            }
        }

        private void PopularSearchSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem below raises ItemSelected again with a null item, and this
            // check ends that second call.
            if (e.SelectedItem == null)
                return;

            var listView = sender as ListView;
            if (listView != null)
                listView.SelectedItem = null;

            var popularStar = (PopularStarViewModel)e.SelectedItem;

            // Setting Text only raises TextChanged, which acts only on null, so the search still
            // waits for the search button.
            if (Device.RuntimePlatform == Device.Android)
            {
                starSearchBarr.Text = popularStar.Name;
            }
            else
                starSearchBar.Text = popularStar.Name;
        }

        private async void OpenStarProfilePage(object sender, SelectedItemChangedEventArgs e)
        {
            // When offline, the alert is shown and the row stays selected, because selection is
            // cleared only in the online branch.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                Device.BeginInvokeOnMainThread(() => this.DisplayAlert(Core.TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"), Core.TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"), Core.TranslationManager.CurrentLanguageData.hetValueByKey("OK")));
            }
            else
            {
                if (e.SelectedItem == null)
                    return;

                var listView = sender as ListView;
                if (listView != null)
                    listView.SelectedItem = null;


                // The profile request is awaited before the page is built, so navigation happens
                // only after the response arrives.
                var profPage = new StarsProfilePage(await Services.WelnoZaAPI.GetStarProfile(((StarViewModel)e.SelectedItem).Id));
                this.Navigation.PushAsync(profPage);
            }
        }

        void Back(object sender, EventArgs e)
        {
            this.Navigation.PopAsync(true);
        }
    }
}
