using System.Linq;
using WelnoZa.CustomElements;
using WelnoZa.Models;
using WelnoZa.Pages.Account;
using WelnoZa.Pages.ContactUs;
using WelnoZa.Pages.DEV_ONLY_TestsPages;
using WelnoZa.Pages.General;
using WelnoZa.Pages.Notifications;
using WelnoZa.Pages.Orders;
using WelnoZa.Pages.Stars;
using WelnoZa.Services;
using WelnoZa.ViewModels;
using Xamarin.Forms;
using Xunit;
using TranslationManager = WelnoZa.Core.TranslationManager;

namespace WelnoZa.Tests
{
    /// <summary>
    /// The home menu and the pages it opens: contact us, about, terms, the result page; and the pages nothing opens.
    /// </summary>
    [Collection("app")]
    public class MenuTests
    {
        readonly AppFixture _app;

        public MenuTests(AppFixture app)
        {
            _app = app;
        }

        static string Tr(string key)
        {
            return TranslationManager.CurrentLanguageData.hetValueByKey(key);
        }

        /// <summary>
        /// From the stars list, as signed in or out, taps the profile icon and waits for the home menu.
        /// </summary>
        static HomePage OpenHome(bool signedIn)
        {
            Ui.Home();
            Ui.Run(() => User.CurrentUser.Logout());
            if (signedIn)
            {
                Assert.True(Ui.Run(() => WelnoZaAPI.Login(AppFixture.Email, AppFixture.Password, "")).Result);
            }
            // On the first start the welcome carousel comes first: its button leads on to the stars.
            while (Ui.Run(() => Ui.Page) is MainPage)
            {
                Ui.Tap(Ui.Run(() => Ui.Named<SGButton>("nextBTN")));
            }
            var stars = Ui.WaitForPage<StarsList>();
            Ui.Tap(Ui.Run(() => Ui.All(stars).OfType<Image>().Single(i => (i.Source as FileImageSource)?.File == "profileIcon")));
            return Ui.WaitForPage<HomePage>();
        }

        /// <summary>
        /// Taps the row of the home menu that shows the text, and waits for the page it opens.
        /// </summary>
        static T OpenRow<T>(string key) where T : Page
        {
            Ui.Tap(Ui.Run(() => Ui.WithText<SGFrame>(Tr(key))));
            return Ui.WaitForPage<T>();
        }

        /// <summary>
        /// Taps the back icon in the page's title bar, and waits for the page below.
        /// </summary>
        static void TapTitleBack<T>(Page page) where T : Page
        {
            Ui.Tap(Ui.Run(() => Ui.All(NavigationPage.GetTitleView(page)).OfType<View>().First(v => v.GestureRecognizers.Any())));
            Ui.WaitForPage<T>();
        }

        [Fact]
        public void HomeMenuShowsTheSignedOutAndSignedInViewsAndItsRowsOpenTheirPages()
        {
            var home = OpenHome(false);
            var texts = Ui.Run(() => Ui.Texts(home));
            Assert.Contains(Tr("LoginReason"), texts);
            Assert.Contains(Tr("Login"), texts);
            Assert.DoesNotContain(Tr("MyOrders"), texts);
            Assert.Contains(Tr("ContactUs"), texts);
            Assert.Contains(Tr("About"), texts);
            Assert.Contains(Tr("TermsOfUse"), texts);
            Assert.Contains(Ui.Run(() => TranslationManager.CurrentLanguageData.CurrentLanguageLabel), texts);
            Ui.Tap(Ui.Run(() => Ui.Named<SGButton>("loginBtn")));
            Ui.WaitForPage<LoginPage>();
            Ui.Run(() => Ui.Navigation.PopAsync(false));
            Ui.WaitForPage<HomePage>();

            Assert.True(Ui.Run(() => WelnoZaAPI.Login(AppFixture.Email, AppFixture.Password, "")).Result);
            texts = Ui.Run(() => Ui.Texts(home));
            Assert.DoesNotContain(Tr("LoginReason"), texts);
            Assert.DoesNotContain(Tr("Login"), texts);
            Assert.Contains(Ui.Run(() => User.CurrentUser.FullName), texts);
            Assert.Contains(AppFixture.Email, texts);
            // The first cached image is the background, the second the avatar.
            var avatar = Ui.Run(() => Ui.All(home).OfType<FFImageLoading.Forms.CachedImage>().ElementAt(1).Source);
            Assert.Equal(Ui.Run(() => User.CurrentUser.PhotoUrl), ((UriImageSource)avatar).Uri.ToString());
            OpenRow<MyProfilePage>("Profile");
            Ui.Run(() => Ui.Navigation.PopAsync(false));
            Ui.WaitForPage<HomePage>();
            OpenRow<MyOrdersListPage>("MyOrders");
            Ui.Run(() => Ui.Navigation.PopAsync(false));
            Ui.WaitForPage<HomePage>();
            TapTitleBack<HomePage>(OpenRow<ContactUsPage>("ContactUs"));
            TapTitleBack<HomePage>(OpenRow<AboutPage>("About"));
            TapTitleBack<HomePage>(OpenRow<TermsOfUsePage>("TermsOfUse"));

            Ui.Tap(Ui.Run(() => Ui.WithText<SGFrame>(Tr("Logout"))));
            Assert.False(Ui.Run(() => User.CurrentUser.IsLoggedIn));
            Assert.Contains(Tr("LoginReason"), Ui.Run(() => Ui.Texts(home)));
            Ui.Tap(Ui.Run(() => Ui.All(home).OfType<StackLayout>().First(v => v.GestureRecognizers.Any())));
            Ui.WaitForPage<StarsList>();
        }
    }
}
