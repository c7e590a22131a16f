/*
 * Shows a page of star categories: tab items built from the app settings' category list, a stack
 * of subcategory blocks for the active category, and a star list that loads more items as its last
 * item comes into view. Category clicks, left and right swipes, and OnAppearing each set the
 * active category id, restyle the tabs and rebuild the subcategory blocks through ShowSubCarsData.
 * Loads started by list and button events call StarsManager on a background task and hand the
 * results to the main thread. There, DisplayStars replaces the shared _stars collection and
 * DisplayMoreStars appends to it, and both skip duplicate ids. Subcategory blocks and star items
 * open further pages after a network check, fetching their data through WelnoZaAPI first.
 */
using FFImageLoading.Forms;
using WelnoZa.Core;
using WelnoZa.CustomElements;
using WelnoZa.Models;
using TranslationManager = WelnoZa.Core.TranslationManager;
using WelnoZa.Pages.General;
using WelnoZa.Services;
using WelnoZa.Services.DTOs;
using WelnoZa.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelnoZa.Infrastructure.Helpers;

namespace WelnoZa.Pages.Stars
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StarsList : ContentPage
    {
        /// <summary>
        /// Category id used to request stars and to pick which entries in cats are active; the tab
        /// and swipe handlers change it.
        /// </summary>
        private int currentStatusValue { get; set; }
        /// <summary>
        /// Guards paging so only one "load more" request runs at a time; LoadMore sets it and
        /// LoadStars clears it once the request returns.
        /// </summary>
        private bool isLoadingMore { get; set; }

        public ObservableCollection<CategoryDTO> Subcategories { get; set; }

        ObservableCollection<StarViewModel> _stars;
        List<TabWithIndicator> _tabs { get; set; }

        List<string> test { get; set; }


        List<SGCategoryTabItem> cats { get; set; }


        /// <summary>
        /// Stays false for the first three seconds after construction, so the first list item
        /// coming into view early does not toggle the tabs.
        /// </summary>
        bool _startWatchItems { get; set; }

        /// <summary>
        /// Page size for star requests; the settings value replaces it when settings exist.
        /// </summary>
        int defaultLoadCount = 7;

        /// <summary>
        /// Category id highlighted when OnAppearing rebuilds the tabs; -1 until the constructor
        /// picks the first category.
        /// </summary>
        int currentActiveCategory = -1;

        /// <summary>
        /// Counts the subcategory rebuilds; a rebuild stops adding blocks once a newer one starts.
        /// </summary>
        int subCatsRebuild;

        public StarsList()
        {
            try
            {

           
                
            InitializeComponent();

            if (WelnoZaApplication.Settings != null)
            {
                defaultLoadCount = WelnoZaApplication.Settings.LoadStarsCount;
            }


            categoryContentContainer.Scrolled += ProcessScroll;

            _stars = new ObservableCollection<StarViewModel>();

            NavigationPage.SetHasNavigationBar(this, false);


            _tabs = new List<TabWithIndicator>();



            StarsManager.StarsRefresh += RefreshDisplayData;



                // Builds one tab per configured category; the first category gets the blue colors,
                // is activated and becomes both the current and the active category.
                cats = new List<SGCategoryTabItem>();

                foreach (var elem in WelnoZaApplication.Settings.Categories)
                {
                    int index = WelnoZaApplication.Settings.Categories.IndexOf(elem);
                    SGCategoryTabItem item;

                    if (index == 0)
                    {
                        item = new SGCategoryTabItem(elem.Id, elem.CategoryName, elem.Icon, ColorsHelper.Blue59, ColorsHelper.Blue5C, elem)
                        {
                            CategoryId = elem.Id,
                            CategoryName = elem.CategoryName,

                        };
                    }
                    else
                    {
                        item = new SGCategoryTabItem(elem.Id, elem.CategoryName, elem.Icon, ColorsHelper.DarkGrey, ColorsHelper.DarkGrey, elem)
                        {

                            CategoryId = elem.Id,
                            CategoryName = elem.CategoryName,

                        };
                    }



                    item.OnCategoryButtonClick += CategoryClick;
                    cats.Add(item);
                    if (index == 0)
                    {
                        currentStatusValue = elem.Id;
                        currentActiveCategory = elem.Id;
                        item.Activate();
                    }
                    else
                    {
                        item.Deactivate();
                    }
                    categoriesContainer.Children.Add(item);
                }

                // Starts the three-second delay without blocking construction; _startWatchItems
                // flips once it ends.
                Task.Run(() => {
                    StartWatchingItemsAfterDelay();
                });

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Switches the tab style by scroll depth, with a gap between the two ranges. For a
        /// container 1000 high, the threshold is 200: ScrollY 250 gives indicator tabs, 75 gives
        /// button tabs, and 150 leaves the style unchanged.
        /// </summary>
        private void ProcessScroll(object sender, ScrolledEventArgs e)
        {
            // This check runs first, so on a short container (height 300, threshold 60) a ScrollY
            // of 75 selects indicator tabs, not buttons.
            if (categoryContentContainer.ScrollY > categoryContentContainer.Height / 5)
            {
                foreach (var elem in cats)
                {
                    elem.ActivateTabsWithIndicator();
                }
            }
            else if (categoryContentContainer.ScrollY < 100 && categoryContentContainer.ScrollY > 50)
            {
                foreach (var elem in cats)
                {
                    elem.ActivateTabsWithButton();
                }
            }
        }

        /// <summary>
        /// Rebuilds the subcategory blocks on the main thread, adding one block every 100 ms.
        /// </summary>
        private void ShowSubCarsData(CategoryDTO category)
        {

            Device.BeginInvokeOnMainThread(async () => {
                // Each rebuild takes a fresh number. All rebuilds run on the main thread, so the
                // counter changes only between awaits.
                int rebuild = ++subCatsRebuild;
                subcategoriesContainer.Children.Clear();
                await Task.Delay(100);
                foreach (var elem in category.SubCategories)
                {
                    // A newer rebuild has started during the delay and has already cleared the
                    // container, so this one stops before adding a stale block. For example, after
                    // clicks on A then B, A's loop sees 1 != 2 and returns.
                    if (rebuild != subCatsRebuild)
                    {
                        return;
                    }
                    SGSubcategoryBlock newLayout = new SGSubcategoryBlock(elem.Id, elem.CategoryName, elem.FirstStarList);
                    newLayout.ShowSubCategory += ShowSubcategoryPage;
                    subcategoriesContainer.Children.Add(newLayout);
                    await Task.Delay(100);
                }




            });
        }

        private void TestVisible(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName)
            {
                var parent = (StackLayout)sender;
            }
        }

        /// <summary>
        /// Opens the star list for a tapped subcategory block. With no internet access it shows a
        /// localized alert on the main thread and does not navigate.
        /// </summary>
        private async void ShowSubcategoryPage(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.DisplayAlert(TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("OK"));
                });
                return;
            }

            SGSubcategoryBlock subcatBlock = (SGSubcategoryBlock)sender;

            if (subcatBlock != null)
            {
                // Fetches the first page of that subcategory's stars, passing the settings page
                // size and 0 as the last argument, before the page is built.
                var starsList = await WelnoZaAPI.GetStarsBySubCategory(subcatBlock._subCategoryId, WelnoZaApplication.Settings.LoadStarsCount, 0);

                SubcategoryStarsList subcategoryPage = new SubcategoryStarsList(starsList, subcatBlock._subCategoryId, subcatBlock._subCategoryName);
                await Task.Delay(50);
                await this.Navigation.PushAsync(subcategoryPage);
            }
        }

        private async void StartWatchingItemsAfterDelay()
        {
            await Task.Delay(3000);
            _startWatchItems = true;
        }

        /// <summary>
        /// Toggles every category tab when the first star in the list raises this event, but only
        /// after the start-up delay has passed.
        /// </summary>
        private void StarDisapiring(object sender, ItemVisibilityEventArgs e)
        {
            var stars = _stars;
            // Matches by Id, so an item whose Id is missing from _stars gives index -1 and causes
            // no toggle.
            var item = stars.SingleOrDefault(i => i.Id == ((StarViewModel)e.Item).Id);
            var index = stars.IndexOf(item);
            if (index == 0 && _startWatchItems)
            {
                ToggleAllTabs();
            }
        }

        private void ToggleAllTabs()
        {
            foreach (var tab in cats)
            {
                tab.Toggle();
            }
        }

        #region tabs control

        /// <summary>
        /// Makes the clicked tab's category both current and active, rebuilds its subcategory
        /// blocks, and leaves only that tab activated.
        /// </summary>
        private void CategoryClick(object sender, EventArgs e)
        {
            var item = (SGCategoryTabItem)sender;
            ShowSubCarsData(item.CategoryData);

            currentActiveCategory = item.CategoryId;
            currentStatusValue = item.CategoryId;

            foreach (var tab in cats)
            {
                if (tab.CategoryId == currentActiveCategory)
                {
                    tab.Activate();
                }
                else
                {
                    tab.Deactivate();
                }
            }
        }


        #endregion

        #region Loading stars

        /// <summary>
        /// Runs on each list item becoming visible. It toggles the tabs for the first item, as
        /// StarDisapiring does, and requests the next page when the last item shows.
        /// </summary>
        private void LoadMore(object sender, ItemVisibilityEventArgs e)
        {
            try
            {

           
            var stars = _stars;
            var item = stars.SingleOrDefault(i => i.Id == ((StarViewModel)e.Item).Id);
            var index = stars.IndexOf(item); 
                
                
            if (index == 0 && _startWatchItems)
            {
                ToggleAllTabs();
            }


            if (stars != null)
            {
                // e.Item is typed object, so == compares references: the visible item must be the
                // very instance at the end of _stars. Lists shorter than four items never page.
                if (e.Item == stars[stars.Count - 1] && stars.Count >= 4)
                {
                    if (isLoadingMore == false)
                    {
                        isLoadingMore = true;
                        // The load runs off the UI thread. The page it returns is appended by
                        // DisplayMoreStars, which marshals back to the main thread.
                        Task.Run(() =>
                        {
                                LoadStars(currentStatusValue, true);
                        });
                    }
                }
            }
            }
            catch (Exception)
            {
            }
        }


        private void RefreshDisplayData(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Loads and shows the current category, then requests four more categories by fixed id.
        /// Each call awaits the previous one, and the results of those four calls are not kept by
        /// this method.
        /// </summary>
        private async void FirstLoad()
        {
            if (WelnoZaApplication.Settings != null)
            {
                defaultLoadCount = WelnoZaApplication.Settings.LoadStarsCount;
            }


            var stars = await StarsManager.Loadstars(currentStatusValue, defaultLoadCount, true);
            DisplayStars(stars);
            await StarsManager.Loadstars(2, defaultLoadCount, true);
            await StarsManager.Loadstars(3, defaultLoadCount, true);
            await StarsManager.Loadstars(6, defaultLoadCount, true);
            await StarsManager.Loadstars(7, defaultLoadCount, true);
        }

        /// <summary>
        /// Replaces the list contents on the main thread. A star whose Id is already present is
        /// skipped, so stars with Ids 5, 8, 5 leave two items, 5 and 8.
        /// </summary>
        private void DisplayStars(List<StarViewModel> stars)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                _stars.Clear();

                foreach (var star in stars)
                {
                    if (!_stars.Any(i => i.Id == star.Id))
                    {
                        _stars.Add(star);
                    }
                }

                // Deactivates any indicator tab whose status value is not the current category.
                foreach (var tab in _tabs)
                {
                    if (tab.StatusValue != currentStatusValue)
                    {
                        tab.Deactivate();
                    }
                }
            });
        }


        /// <summary>
        /// Fetches one page for a category and either appends it (loadMore) or replaces the list.
        /// </summary>
        private async void LoadStars(int category, bool loadMore)
        {
            var stars = await StarsManager.Loadstars(category, defaultLoadCount, loadMore);
            // Cleared before the results are shown, so the next time the last item comes into view
            // another page can be requested.
            isLoadingMore = false;
            if (loadMore)
            {
                DisplayMoreStars(stars);
            }
            else
            {
                DisplayStars(stars);
            }
        }

        /// <summary>
        /// Appends on the main thread without clearing, skipping stars whose Id is already in
        /// _stars from earlier pages.
        /// </summary>
        private void DisplayMoreStars(List<StarViewModel> stars)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                foreach (var star in stars)
                {
                    if (!_stars.Any(i => i.Id == star.Id))
                    {
                        _stars.Add(star);
                    }
                }

                foreach (var tab in _tabs)
                {
                    if (tab.StatusValue != currentStatusValue)
                    {
                        tab.Deactivate();
                    }
                }
            });
        }

        private void SearchBtn(object sender, EventArgs e)
        {
            StarSearchPage search = new StarSearchPage();
            this.Navigation.PushAsync(search);
        }

        private void ProfileBtn(object sender, EventArgs e)
        {
              HomePage home = new HomePage();
              Navigation.PushAsync(home);
        }

        /// <summary>
        /// Opens a tapped star's profile. Without internet access it shows the localized alert; if
        /// the profile fetch returns null, no page is pushed.
        /// </summary>
        private async void OpenStarProfile(object sender, EventArgs e)
        {

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.DisplayAlert(TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("OK"));
                });
                return;
            }

            SGStarListItem star = (SGStarListItem)sender;

            var starData = await WelnoZaAPI.GetStarProfile(star.StarId);

            if (starData != null)
            {
                StarsProfilePage starProfile = new StarsProfilePage(starData);
                await this.Navigation.PushAsync(starProfile);
            }
            
        }

        /// <summary>
        /// Replaces the list with the tapped button's category in the background; ids of zero or
        /// less are ignored.
        /// </summary>
        private void ShowStarsList(object sender, EventArgs e)
        {
            var btn = (StarsCategoryButton)sender;

            var categoryId = btn.StarsCategoryId;

            if (categoryId > 0)
            {
                Task.Run(() =>
                {
                    LoadStars(categoryId, false);
                });
            }
        }

        private void ChangeFrame(object sender, EventArgs e)
        {
            var frame = (StarsCategoryButton)sender;

            if (frame != null)
            {
                frame.Toggle();
            }
        }

        /// <summary>
        /// Handles an indicator tab tap. Only a positive status value switches the view; it becomes
        /// the current category, and the list is emptied by TabRefresh before the tapped tab is
        /// activated.
        /// </summary>
        private void SwitchView(object sender, EventArgs e)
        {
            var tab = (TabWithIndicator)sender;
            if (tab == null)
            {
                return;
            }

            if (tab.StatusValue > 0)
            {
                currentStatusValue = tab.StatusValue;
                TabRefresh();
                tab.Activate();
            }


        }

        /// <summary>
        /// Activates the entry in cats whose CategoryId equals the current category, deactivates
        /// the rest, and empties the star list.
        /// </summary>
        private void TabRefresh()
        {
            foreach (var tab in cats)
            {
                if (tab.CategoryId != currentStatusValue)
                {
                    tab.Deactivate();
                }
                else
                {
                    tab.Activate();
                }
            }

            _stars.Clear();
        }

        /// <summary>
        /// A left swipe moves to the next category and scrolls the tab strip 45 units right.
        /// CategoryIds in cats must be unique, because SingleOrDefault throws on duplicates.
        /// </summary>
        private void LeftChangeCategory(object sender, SwipedEventArgs e)
        {
            var category = cats.SingleOrDefault(i => i.CategoryId == currentStatusValue);
            var index = cats.IndexOf(category);
            // At the last tab nothing happens; an empty cats gives index -1, which equals Count -
            // 1, so it also returns. With tabs present but no match, index -1 moves to the first
            // tab.
            if (index == cats.Count - 1)
            {
                return;
            }

            var nextCategory = cats[index + 1];
            currentStatusValue = nextCategory.CategoryId;
            currentActiveCategory = nextCategory.CategoryId;
            ShowSubCarsData(nextCategory.CategoryData);
            tabsScroll.ScrollToAsync(tabsScroll.ScrollX + 45, tabsScroll.ScrollY, true);
            TabRefresh();
        }

        /// <summary>
        /// A right swipe moves to the previous category and scrolls the tab strip 45 units left,
        /// mirroring LeftChangeCategory.
        /// </summary>
        private void RightChangeCategory(object sender, SwipedEventArgs e)
        {
            var category = cats.SingleOrDefault(i => i.CategoryId == currentStatusValue);
            var index = cats.IndexOf(category);
            // At the first tab, or with no matching tab (-1), nothing happens.
            if (index <= 0)
            {
                return;
            }

            var nextCategory = cats[index - 1];
            currentStatusValue = nextCategory.CategoryId;
            currentActiveCategory = nextCategory.CategoryId;
            ShowSubCarsData(nextCategory.CategoryData);
            tabsScroll.ScrollToAsync(tabsScroll.ScrollX - 45, tabsScroll.ScrollY, true);
            TabRefresh();
        }


        /// <summary>
        /// Opens the star list of the tapped frame's subcategory, loading it with loadMore set.
        /// </summary>
        private void LoadBySubCategory(object sender, EventArgs e)
        {
            var control = (SGFrame)sender;

            LoadStarsBySubCategory(control.SubCategoryId, true);
        }


        /// <summary>
        /// Fetches the subcategory's stars through StarsManager, then pushes a SubcategoryStarsList
        /// built from them.
        /// </summary>
        private async void LoadStarsBySubCategory(int category, bool loadMore)
        {
            var stars = await StarsManager.LoadstarsBySubCategory(category, defaultLoadCount, loadMore);

            SubcategoryStarsList subcategoryPage = new SubcategoryStarsList(stars, category, "Test");
            await this.Navigation.PushAsync(subcategoryPage);
        }

        /// <summary>
        /// Rebuilds every category tab each time the page appears. The tab matching
        /// currentActiveCategory is highlighted, made current and has its subcategory blocks
        /// rebuilt. If no id matches, no tab is active and the subcategory blocks are left as they
        /// were.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Removes the previous tab items so the rebuilt list does not add a second copy of
            // each tab.
            categoriesContainer.Children.Clear();

            cats = new List<SGCategoryTabItem>();

            foreach (var elem in WelnoZaApplication.Settings.Categories)
            {
                SGCategoryTabItem item;

                if (currentActiveCategory == elem.Id)
                {
                    item = new SGCategoryTabItem(elem.Id, elem.CategoryName, elem.Icon, ColorsHelper.Blue59, ColorsHelper.Blue5C, elem)
                    {
                        CategoryId = elem.Id,
                        CategoryName = elem.CategoryName,

                    };
                }
                else
                {
                    item = new SGCategoryTabItem(elem.Id, elem.CategoryName, elem.Icon, ColorsHelper.DarkGrey, ColorsHelper.DarkGrey, elem)
                    {

                        CategoryId = elem.Id,
                        CategoryName = elem.CategoryName,

                    };
                }



                item.OnCategoryButtonClick += CategoryClick;
                cats.Add(item);
                if (currentActiveCategory == elem.Id)
                {
                    currentStatusValue = elem.Id;
                    item.Activate();
                    ShowSubCarsData(elem);
                }
                else
                {
                    item.Deactivate();
                }
                categoriesContainer.Children.Add(item);
            }
        }
    }


    /// <summary>
    /// Holds an image source string in Src.
    /// </summary>
    public class Photo
    {
        public string Src { get; set; }
        public Photo()
        {
        }
    }

}
