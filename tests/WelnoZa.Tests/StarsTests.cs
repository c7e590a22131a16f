/*
 * UI tests of browsing stars, which drive the app's pages through Ui and check what they show
 * against the server's ShopStore data. OpenStars starts the app past the welcome carousel and
 * waits until the first category's subcategory blocks are built, which is the starting point for
 * most tests. Blocks, Card, TapTab, OpenMore and Listed find controls by type or name so that
 * tests can tap them and read what the lists are bound to. Expected values come from _store's
 * settings and stars, so the counts and orders checked follow the data the server was seeded with.
 */
using System.Collections.Generic;
using System.Linq;
using CarouselView.FormsPlugin.Abstractions;
using DLToolkit.Forms.Controls;
using Microsoft.Extensions.DependencyInjection;
using Plugin.MediaManager;
using Plugin.MediaManager.Abstractions.Enums;
using Plugin.MediaManager.Forms;
using WelnoZa.Core;
using WelnoZa.CustomElements;
using WelnoZa.Models;
using WelnoZa.Pages.Account;
using WelnoZa.Pages.Stars;
using WelnoZa.Services;
using WelnoZa.ViewModels;
using WelnoZaServer;
using Xamarin.Forms;
using Xunit;

namespace WelnoZa.Tests
{
    /// <summary>
    /// The star jobs: browse by category, a subcategory's full list, a star's profile, its video
    /// message, and search.
    /// </summary>
    [Collection("app")]
    public class StarsTests
    {
        readonly AppFixture _app;

        /// <summary>
        /// The server's data, read for expected values; it is resolved once in the constructor.
        /// </summary>
        readonly ShopStore _store;

        public StarsTests(AppFixture app)
        {
            _app = app;
            _store = app.Server.Services.GetRequiredService<ShopStore>();
        }

        /// <summary>
        /// Opens the app as a user who has seen the welcome carousel, and waits for the star list
        /// to show the first category's subcategories.
        /// </summary>
        StarsList OpenStars()
        {
            _app.StartPastTheCarousel();
            var page = Ui.WaitForPage<StarsList>();
            // Waiting for the blocks to match the first category's subcategories, in order, shows
            // that the list has loaded and not just that the page is open.
            var first = _store.Settings.Categories[0].SubCategories.Select(s => s.Id);
            Ui.WaitFor(() => Blocks(page).Select(b => b._subCategoryId).SequenceEqual(first));
            return page;
        }

        static List<SGSubcategoryBlock> Blocks(Page page)
        {
            // Ui.All walks the visual tree, so blocks nested at any depth are found.
            return Ui.All(page).OfType<SGSubcategoryBlock>().ToList();
        }

        /// <summary>
        /// The star's card (its SGStarListItem) on the current page.
        /// </summary>
        static SGStarListItem Card(int starId)
        {
            // The search runs on Ui.Page at call time, so the same helper works on the star list
            // and on a subcategory's list.
            return Ui.Run(() => Ui.All(Ui.Page).OfType<SGStarListItem>().First(c => c.StarId == starId));
        }

        static void TapTab(StarsList page, int categoryId)
        {
            var tab = Ui.Run(() => Ui.All(page).OfType<SGCategoryTabItem>().Single(t => t.CategoryId == categoryId));
            // The tap is sent to the tab's first SGFrame.
            Ui.Tap(Ui.Run(() => Ui.All(tab).OfType<SGFrame>().First()));
        }

        static SubcategoryStarsList OpenMore(SGSubcategoryBlock block)
        {
            // The "more" control is the block's one label that has a gesture recognizer; Single
            // fails if there is none or more than one.
            Ui.Tap(Ui.Run(() => Ui.All(block).OfType<Label>().Single(l => l.GestureRecognizers.Count > 0)));
            return Ui.WaitForPage<SubcategoryStarsList>();
        }

        static IList<StarViewModel> Listed()
        {
            // FlowItemsSource holds the star view models; callers read it on the UI thread.
            return Ui.Named<FlowListView>("starsList").FlowItemsSource.Cast<StarViewModel>().ToList();
        }

        [Fact]
        public void BrowseShowsATabPerCategoryAndTheChosenCategorysSubcategoriesWithTheirStars()
        {
            var page = OpenStars();
            var categories = _store.Settings.Categories;

            // There must be one tab per category, in store order.
            var tabs = Ui.Run(() => Ui.All(page).OfType<SGCategoryTabItem>().Select(t => t.CategoryId).ToList());
            Assert.Equal(categories.Select(c => c.Id), tabs);
            var sub = categories[0].SubCategories[0];
            // The carousel previews the first PreviewStarsCount stars of the subcategory, taken in
            // store order.
            var preview = _store.Stars.Where(s => s.SubCategoryId == sub.Id).Take(_store.Settings.PreviewStarsCount).ToList();
            var pairs = Ui.Run(() => Ui.All(Blocks(page)[0]).OfType<CarouselViewControl>().Single().Children.Cast<SubcategoryStarsPair>().ToList());
            // Each carousel child holds a pair of stars, and a missing right star is null, so
            // nulls are dropped; the shown ids are sorted before they are compared with the
            // preview.
            var shown = pairs.SelectMany(p => new[] { p.Stars.LeftStar, p.Stars.RightStar }).Where(s => s != null).Select(s => s.Id);
            Assert.Equal(preview.Select(s => s.Id), shown.OrderBy(i => i));
            var texts = Ui.Run(() => Ui.Texts(page));
            Assert.Contains(sub.Names["en"], texts);
            Assert.Contains(preview[0].FullName, texts);

            // Switching tabs must rebuild the blocks for the second category's subcategories.
            TapTab(page, categories[1].Id);

            var second = categories[1].SubCategories.Select(s => s.Id);
            Ui.WaitFor(() => Blocks(page).Select(b => b._subCategoryId).SequenceEqual(second));
            Assert.Contains(categories[1].SubCategories[0].Names["en"], Ui.Run(() => Ui.Texts(page)));

            // Two quick taps build the second category's blocks alone.
            TapTab(page, categories[0].Id);
            TapTab(page, categories[1].Id);
            // The wait lets both category loads finish; afterwards only the second category's
            // blocks may remain, with none left over from the first.
            System.Threading.Thread.Sleep(1500);
            Assert.Equal(second, Ui.Run(() => Blocks(page).Select(b => b._subCategoryId).ToList()));
        }

        [Fact]
        public void MoreOpensTheSubcategorysFullListAndLoadsPagesUntilTheServerHasNoMore()
        {
            var page = OpenStars();
            var block = Ui.Run(() => Blocks(page)[0]);
            // There are more stars than LoadStarsCount, so the full list needs at least two page
            // loads.
            var all = _store.Stars.Where(s => s.SubCategoryId == block._subCategoryId).ToList();
            Assert.True(all.Count > _store.Settings.LoadStarsCount);

            var list = OpenMore(block);

            // The test waits until paging reaches the full count and then checks that the ids and
            // their order match the store.
            Ui.WaitFor(() => Listed().Count == all.Count);
            Assert.Equal(all.Select(s => s.Id), Ui.Run(Listed).Select(s => s.Id));
            Assert.Equal(block._subCategoryName, Ui.Run(() => Ui.Named<Label>("pageTitle").Text));
            Assert.Contains(all.Last().FullName, Ui.Run(() => Ui.Texts(list)));
        }

        [Fact]
        public void ACarouselCardOpensTheStarsProfileWhereAGuestSeesTheLoginButton()
        {
            // Logging out makes the profile show the guest's login button.
            Ui.Run(() => User.CurrentUser.Logout());
            var stars = OpenStars();
            var star = _store.Stars.First(s => s.SubCategoryId == _store.Settings.Categories[0].SubCategories[0].Id);

            Ui.Tap(Card(star.Id));

            var profile = Ui.WaitForPage<StarsProfilePage>();
            var texts = Ui.Run(() => Ui.Texts(profile));
            Assert.Contains(star.FullName, texts);
            // The rating is shown rounded to one decimal over the maximum; for example, 4.27 with
            // a maximum of 5 shows as 4.3/5.
            Assert.Contains(System.Math.Round(star.Rating, 1) + "/" + _store.Settings.MaximumRating, texts);
            Assert.EndsWith("/files/stars/" + star.Id + "/profile.png", Ui.Run(() => ((UriImageSource)Ui.Named<SGImage>("starProfilePhoto").Source).Uri.ToString()));
            // The stack holds only the list and the profile, so the card tap pushed exactly one
            // page.
            Assert.Equal(new Page[] { stars, profile }, Ui.Run(() => Ui.Navigation.NavigationStack.ToArray()));

            Ui.Tap(Ui.Run(() => Ui.WithText<SGButton>(Core.TranslationManager.CurrentLanguageData.hetValueByKey("Login"))));
            Ui.WaitForPage<LoginPage>();
        }

        [Fact]
        public void AListCardOpensTheProfileWithThePriceAndASignedInUsersContactDetails()
        {
            // Signing in through the API before the app opens makes the profile prefill the
            // contact fields.
            Assert.True(WelnoZaAPI.Login(AppFixture.Email, AppFixture.Password, "").Result);
            var page = OpenStars();
            OpenMore(Ui.Run(() => Blocks(page)[0]));
            // The test waits for a second page to load, then picks the first star past the first
            // page, so the tapped card comes from a later load.
            Ui.WaitFor(() => Listed().Count > _store.Settings.LoadStarsCount);
            var star = _store.FindStar(Ui.Run(Listed)[_store.Settings.LoadStarsCount].Id);

            Ui.Tap(Card(star.Id));

            var profile = Ui.WaitForPage<StarsProfilePage>();
            var texts = Ui.Run(() => Ui.Texts(profile));
            Assert.Contains(star.FullName, texts);
            // The price is shown as the currency code directly followed by the video price.
            Assert.Contains(star.CurrencyCode + star.VideoPrice, texts);
            var account = _store.Accounts.Single(a => a.Email == AppFixture.Email);
            // The contact fields are prefilled from the signed-in account.
            Assert.Equal(account.FirstName + " " + account.LastName, Ui.Run(() => Ui.Named<SGEntry>("contactName").Text));
            Assert.Equal(account.PhoneNumber, Ui.Run(() => Ui.Named<SGEntry>("contactPhoneNumber").Text));
            Assert.Equal(account.Email, Ui.Run(() => Ui.Named<SGEntry>("email").Text));
            // Key 1 of OrderTypes is the video type, which this star offers.
            Assert.Contains(PickerItemsSource.OrderTypes[1], Ui.Run(() => Ui.Named<SGPicker>("OrderTypePicker").PickerItems.ToList()));
        }

        [Fact]
        public void TheOrderTypesLeaveOutTheVideoForAStarWhoTakesNoVideoOrders()
        {
            Assert.True(WelnoZaAPI.Login(AppFixture.Email, AppFixture.Password, "").Result);
            var page = OpenStars();
            var star = _store.Stars.First(s => !s.OrderSettings.VideoOrderEnable);
            // Switching to the star's category builds its card before the test taps it.
            TapTab(page, _store.FindParentCategory(star.SubCategoryId).Id);
            Ui.WaitFor(() => Ui.All(page).OfType<SGStarListItem>().Any(c => c.StarId == star.Id));

            Ui.Tap(Card(star.Id));

            Ui.WaitForPage<StarsProfilePage>();
            var types = Ui.Run(() => Ui.Named<SGPicker>("OrderTypePicker").PickerItems.ToList());
            // The picker lists every order type except key 1, in OrderTypes order.
            Assert.Equal(PickerItemsSource.OrderTypes.Where(t => (int)t.Key != 1).Select(t => t.Value), types);
        }

        [Fact]
        public void ThePlayIconPlaysTheStarsVideoASecondTapStopsItAndSoDoesLeavingThePage()
        {
            OpenStars();
            Ui.Tap(Card(_store.Stars.First(s => s.SubCategoryId == _store.Settings.Categories[0].SubCategories[0].Id).Id));
            Ui.WaitForPage<StarsProfilePage>();
            var video = Ui.Run(() => Ui.Named<VideoView>("starVideo"));
            var photo = Ui.Run(() => Ui.Named<SGImage>("starProfilePhoto"));
            var play = Ui.Run(() => Ui.Named<Image>("playicon"));

            Ui.Tap(play);
            Ui.WaitFor(() => CrossMediaManager.Current.Status == MediaPlayerStatus.Playing);
            // While the video plays, it replaces the photo and the play icon is hidden.
            Assert.Equal((true, false, false), Ui.Run(() => (video.IsVisible, photo.IsVisible, play.IsVisible)));

            // Tapping the video stops it and brings the photo and icon back.
            Ui.Tap(video);
            Ui.WaitFor(() => CrossMediaManager.Current.Status == MediaPlayerStatus.Stopped);
            Assert.Equal((false, true, true), Ui.Run(() => (video.IsVisible, photo.IsVisible, play.IsVisible)));

            Ui.Tap(play);
            Ui.WaitFor(() => CrossMediaManager.Current.Status == MediaPlayerStatus.Playing);
            // Stopping the player outside the page must also bring back the play icon.
            Ui.Run(() => { CrossMediaManager.Current.Stop(); });
            Ui.WaitFor(() => play.IsVisible);
            Ui.Tap(play);
            Ui.WaitFor(() => CrossMediaManager.Current.Status == MediaPlayerStatus.Playing);
            // The header bar's first StackLayout is the back control; leaving the page must stop
            // playback.
            Ui.Tap(Ui.Run(() => Ui.All(Ui.Named<AbsoluteLayout>("headerBar")).OfType<StackLayout>().First()));
            Ui.WaitForPage<StarsList>();
            Assert.Equal(MediaPlayerStatus.Stopped, CrossMediaManager.Current.Status);
        }

        [Fact]
        public void SearchShowsThePopularSearchesAndListsTheMatchesWhichOpenTheirProfiles()
        {
            var stars = OpenStars();
            var popularStars = WelnoZaAPI.GetPopularSearchRequests().Result;
            // The search opener is the first image on the star list that has a gesture recognizer.
            Ui.Tap(Ui.Run(() => Ui.All(stars).OfType<Image>().First(i => i.GestureRecognizers.Count > 0)));
            var search = Ui.WaitForPage<StarSearchPage>();
            var popular = Ui.Run(() => Ui.Named<ListView>("popularSearch"));
            var bar = Ui.Run(() => Ui.Named<SGSearchBar>("starSearchBarr"));
            var results = Ui.Run(() => Ui.Named<ListView>("results"));
            // The popular list shows the names in the order the API returns them.
            Assert.Equal(popularStars.Select(p => p.Name), Ui.Run(() => Ui.Texts(popular)));

            // Tapping a popular entry copies its name into the search bar.
            Ui.Run(() => popular.NotifyRowTapped(0, null));
            Assert.Equal(popularStars[0].Name, Ui.Run(() => bar.Text));
            Ui.Run(() => bar.OnSearchButtonPressed());

            Ui.WaitFor(() => results.IsVisible && results.TemplatedItems.Count == 1);
            var star = _store.FindStar(popularStars[0].StarId);
            var category = _store.FindParentCategory(star.SubCategoryId).Names["en"];
            // The single result shows the star's name and its parent category's name on separate
            // lines.
            Assert.Equal(new[] { star.FullName + System.Environment.NewLine + category }, Ui.Run(() => Ui.Texts(results)));

            Ui.Run(() => results.NotifyRowTapped(0, null));
            var profile = Ui.WaitForPage<StarsProfilePage>();
            Assert.Contains(star.FullName, Ui.Run(() => Ui.Texts(profile)));

            Ui.Run(() => Ui.Navigation.PopAsync(false));
            Ui.WaitForPage<StarSearchPage>();
            // A query with no match must empty the results, and the popular list stays hidden.
            Ui.Run(() => bar.Text = "Nobody Atall");
            Ui.Run(() => bar.OnSearchButtonPressed());
            Ui.WaitFor(() => results.TemplatedItems.Count == 0);
            Assert.False(Ui.Run(() => popular.IsVisible));
        }
    }
}
