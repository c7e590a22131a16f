/*
 * Checks the home menu signed out and signed in, the pages its rows open, the contact form's
 * checks and the records the server keeps from it, the web links of the about and terms pages, the
 * payment form's input masking and Pay enabling, and pages built and pushed directly. Texts are
 * looked up through the app's current translation via Tr, and signing in goes straight through
 * WelnoZaAPI.Login rather than the login form. Each navigation back, by popping, by the title bar
 * icon or by an OK button, is followed by a wait for the expected page.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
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
using WelnoZaServer;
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
        /// <summary>
        /// Shared fixture, for reaching the star list and the server's store.
        /// </summary>
        readonly AppFixture _app;

        public MenuTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Looks the key up in the app's current language data, so expected texts follow whatever
        /// language the app shows.
        /// </summary>
        static string Tr(string key)
        {
            return TranslationManager.CurrentLanguageData.hetValueByKey(key);
        }

        /// <summary>
        /// From the stars list, as signed in or out, taps the profile icon and waits for the home menu.
        /// </summary>
        HomePage OpenHome(bool signedIn)
        {
            // Logs out first so both cases begin signed out; the signed-in case then logs in
            // through the API without the form.
            Ui.Run(() => User.CurrentUser.Logout());
            if (signedIn)
            {
                // Ui.Run hands back the login task; Result waits for it outside the UI run.
                Assert.True(Ui.Run(() => WelnoZaAPI.Login(AppFixture.Email, AppFixture.Password, "")).Result);
            }
            return _app.OpenHome();
        }

        /// <summary>
        /// Taps the row of the home menu that shows the text, and waits for the page it opens.
        /// </summary>
        static T OpenRow<T>(string key) where T : Page
        {
            // The row is the SGFrame that shows the translated text.
            Ui.Tap(Ui.Run(() => Ui.WithText<SGFrame>(Tr(key))));
            return Ui.WaitForPage<T>();
        }

        /// <summary>
        /// Taps the back icon in the page's title bar, and waits for the page below.
        /// </summary>
        static void TapTitleBack<T>(Page page) where T : Page
        {
            // The first view in the title view with any gesture recognizer is taken as the back
            // icon.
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
            // The row for the language shows the current language's label.
            Assert.Contains(Ui.Run(() => TranslationManager.CurrentLanguageData.CurrentLanguageLabel), texts);
            Ui.Tap(Ui.Run(() => Ui.Named<SGButton>("loginBtn")));
            Ui.WaitForPage<LoginPage>();
            Ui.Run(() => Ui.Navigation.PopAsync(false));
            Ui.WaitForPage<HomePage>();

            // Logs in while the same home page stays open; its texts are read again from that
            // page, which must update itself.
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

            // Logging out from the row must turn the same page back to its signed-out view.
            Ui.Tap(Ui.Run(() => Ui.WithText<SGFrame>(Tr("Logout"))));
            Assert.False(Ui.Run(() => User.CurrentUser.IsLoggedIn));
            Assert.Contains(Tr("LoginReason"), Ui.Run(() => Ui.Texts(home)));
            // The first StackLayout with a gesture on the home page leads back to the star list.
            Ui.Tap(Ui.Run(() => Ui.All(home).OfType<StackLayout>().First(v => v.GestureRecognizers.Any())));
            Ui.WaitForPage<StarsList>();
        }

        /// <summary>
        /// The requests the server has stored from the contact form.
        /// </summary>
        List<ContactRecord> ContactRequests()
        {
            // Returns a copy made under the lock, so the server can add requests while the test
            // reads the list.
            var store = _app.Server.Services.GetRequiredService<ShopStore>();
            lock (store.Gate)
            {
                return store.ContactRequests.ToList();
            }
        }

        [Fact]
        public void ContactUsChecksTheFormAndSendsThePickedSubject()
        {
            OpenHome(false);
            var page = OpenRow<ContactUsPage>("ContactUs");
            // The count before sending lets the failed attempt prove that nothing was stored.
            var before = ContactRequests().Count;
            var name = Ui.Run(() => Ui.Named<SGEntry>("contactNameEntry"));
            var email = Ui.Run(() => Ui.Named<SGEntry>("contactEmailEntry"));
            var message = Ui.Run(() => Ui.All(page).OfType<RoundedEditor>().Single());
            var send = Ui.Run(() => Ui.WithText<SGButton>(Tr("SendMessage")));
            var texts = Ui.Run(() => Ui.Texts(page));
            Assert.Contains(Tr("ContactName"), texts);
            Assert.Contains(Tr("CONTACT_US_SUBJECT"), texts);
            Assert.Contains(Tr("CONTACT_US_QUESTION"), texts);

            Ui.Type(name, "Ann Guest");
            // An email without "@" is refused, and the empty message also reports an error.
            Ui.Type(email, "ann-at-example.org");
            Ui.Tap(send);
            Assert.Equal(Tr("VALIDATION_ERROR_INCORRECT_DATA"), Ui.Run(() => email.ErrorText));
            Assert.Equal(Tr("VALIDATION_ERROR_EMPTY_FILED"), Ui.Run(() => message.ErrorText));
            // After the refused send, the page stays open and the server's count is unchanged.
            Assert.Same(page, Ui.Run(() => Ui.Page));
            Assert.Equal(before, ContactRequests().Count);

            Ui.Type(email, "ann@example.org");
            Ui.Run(() => message.Text = "Please bring a juggler.");
            // Picker index 1 shows the star request subject and is stored as RequestType 2; the
            // unchanged picker in the next test stores 1.
            Ui.Run(() => Ui.All(page).OfType<Picker>().Single().SelectedIndex = 1);
            Assert.Contains(Tr("CONTACT_US_STAR_REQUEST"), Ui.Run(() => Ui.Texts(page)));
            Ui.Tap(send);
            var result = Ui.WaitForPage<SuccessPage>();
            Assert.Contains(Tr("CONTACT_US_SUCCESS"), Ui.Run(() => Ui.Texts(result)));
            // Last is the newest stored request.
            var sent = ContactRequests().Last();
            Assert.Equal(("Ann Guest", "ann@example.org", 2, "Please bring a juggler."), (sent.ContactName, sent.Email, sent.RequestType, sent.Message));
        }

        [Fact]
        public void ContactUsSendsTheSignedInAccountAndTheShownSubjectAndOkOnTheResultGoesBack()
        {
            OpenHome(true);
            var page = OpenRow<ContactUsPage>("ContactUs");
            // Signed in, the email entry is hidden and the name label is not shown; both are taken
            // from the account.
            Assert.False(Ui.Run(() => Ui.Named<SGEntry>("contactEmailEntry").IsVisible));
            Assert.DoesNotContain(Tr("ContactName"), Ui.Run(() => Ui.Texts(page)));

            Ui.Run(() => Ui.All(page).OfType<RoundedEditor>().Single().Text = "Where is my video?");
            Ui.Tap(Ui.Run(() => Ui.WithText<SGButton>(Tr("SendMessage"))));
            var result = Ui.WaitForPage<SuccessPage>();
            var sent = ContactRequests().Last();
            Assert.Equal((Ui.Run(() => User.CurrentUser.FullName), AppFixture.Email, 1, "Where is my video?"), (sent.ContactName, sent.Email, sent.RequestType, sent.Message));

            // OK on the result page goes back to the home menu.
            Ui.Tap(Ui.Run(() => Ui.WithText<SGButton>(Tr("OK"))));
            Ui.WaitForPage<HomePage>();
        }

        [Fact]
        public void AboutAndTermsShowTheirLinksAndGoBack()
        {
            OpenHome(false);
            var settings = WelnoZaApplication.Settings;
            var about = OpenRow<AboutPage>("About");
            var language = Ui.Run(() => TranslationManager.CurrentLanguageData.CurrentlanguageCode);
            // The about link gets the current language code appended as "?lang=", while the terms
            // link is used as it is.
            Assert.Equal(settings.AboutLink + "?lang=" + language, Ui.Run(() => ((UrlWebViewSource)Ui.All(about).OfType<WebView>().Single().Source).Url));
            TapTitleBack<HomePage>(about);

            var terms = OpenRow<TermsOfUsePage>("TermsOfUse");
            Assert.Equal(settings.TermsOfConditionLink, Ui.Run(() => ((UrlWebViewSource)Ui.All(terms).OfType<WebView>().Single().Source).Url));
            TapTitleBack<HomePage>(terms);

            // The registration form's terms line opens the same page.
            Ui.Tap(Ui.Run(() => Ui.Named<SGButton>("loginBtn")));
            Ui.WaitForPage<LoginPage>();
            Ui.Tap(Ui.Run(() => Ui.WithText<SGButton>(Tr("Registration"))));
            var registration = Ui.WaitForPage<Registration>();
            // The registration page's only label with a gesture is the terms line.
            Ui.Tap(Ui.Run(() => Ui.All(registration).OfType<Label>().Single(l => l.GestureRecognizers.Any())));
            TapTitleBack<Registration>(Ui.WaitForPage<TermsOfUsePage>());

            // And so does a star's page.
            var stars = _app.Stars();
            // Star items load asynchronously, so the test waits for at least one before tapping.
            Ui.WaitFor(() => Ui.All(stars).OfType<SGStarListItem>().Any());
            Ui.Tap(Ui.Run(() => Ui.All(stars).OfType<SGStarListItem>().First()));
            var star = Ui.WaitForPage<StarsProfilePage>();
            Ui.Tap(Ui.Run(() => Ui.All(star).OfType<Label>().Single(l => l.GestureRecognizers.Any())));
            Ui.WaitForPage<TermsOfUsePage>();
        }

        [Fact]
        public void PaymentFormMasksTheCardAndEnablesPayOnceTheFormIsFilled()
        {
            _app.Stars();
            // Built directly with price 150 and "$", which the price label must show as "$150".
            var page = new PaymentForm(150, "$");
            Ui.Run(() => Ui.Navigation.PushAsync(page));
            Ui.WaitForPage<PaymentForm>();
            Assert.Equal("$150", Ui.Run(() => Ui.Named<Label>("price", page).Text));
            Assert.Contains(Tr("PayWithCard"), Ui.Run(() => Ui.Texts(page)));
            var pay = Ui.Run(() => Ui.WithText<SGButton>(Tr("Pay")));
            var number = Ui.Run(() => Ui.Named<SGEntry>("cardNumber"));
            var postalCode = Ui.Run(() => Ui.Named<SGEntry>("postalCode"));

            Ui.Type(Ui.Run(() => Ui.Named<SGEntry>("cardHolder")), "Ann Lee");
            // A full card number alone keeps Pay disabled while the other fields are empty.
            Ui.Type(number, "4111111111111111");
            Assert.False(Ui.Run(() => pay.IsEnabled));
            // Non-digits are dropped and digits grouped by four: "4111-1111 111" becomes "4111
            // 1111 111".
            Ui.Type(number, "4111-1111 111");
            Assert.Equal("4111 1111 111", Ui.Run(() => number.Text));
            Assert.False(Ui.Run(() => pay.IsEnabled));
            Ui.Type(Ui.Run(() => Ui.Named<SGEntry>("expDate")), "12/2026");
            // The expiry is cut to five characters, "12/2026" to "12/20", and the CVC to three
            // digits.
            Assert.Equal("12/20", Ui.Run(() => Ui.Named<SGEntry>("expDate").Text));
            Ui.Type(Ui.Run(() => Ui.Named<SGEntry>("cvc")), "12345");
            Assert.Equal("123", Ui.Run(() => Ui.Named<SGEntry>("cvc").Text));
            Ui.Type(postalCode, "10115");
            // Twenty digits are cut to sixteen and grouped, and the number is recognised as visa.
            Ui.Type(number, "41111111111111112222");
            Assert.Equal("4111 1111 1111 1111", Ui.Run(() => number.Text));
            Assert.Equal("visa", Ui.Run(() => ((PaymentViewModel)page.BindingContext).CardIcon));
            Assert.True(Ui.Run(() => pay.IsEnabled));
            // Clearing either the postal code or the number disables Pay again; an empty number
            // also clears the card icon.
            Ui.Type(postalCode, "");
            Assert.False(Ui.Run(() => pay.IsEnabled));
            Ui.Type(postalCode, "10115");
            Ui.Type(number, "");
            Assert.False(Ui.Run(() => pay.IsEnabled));
            Assert.Equal("", Ui.Run(() => ((PaymentViewModel)page.BindingContext).CardIcon));

            // The form's only label with a gesture opens the terms page.
            Ui.Tap(Ui.Run(() => Ui.All(page).OfType<Label>().Single(l => l.GestureRecognizers.Any())));
            TapTitleBack<PaymentForm>(Ui.WaitForPage<TermsOfUsePage>());
            TapTitleBack<StarsList>(page);
        }

        [Fact]
        public void PagesNothingOpensShowTheirTexts()
        {
            _app.Stars();
            // Each page is paired with the texts it must show, in order; the last two show none.
            var pages = new (Page Page, string[] Texts)[]
            {
                (new OrderResultPage(), new[] { Tr("PaymentSuccess"), Tr("PaymentSuccessDescription"), Tr("OK") }),
                (new RateOrderResultPage(), new[] { Tr("RateOrderTnxTitle"), Tr("RateOrderTnxDescription"), Tr("OK") }),
                (new RegistrationResultPage(), new[] { Tr("RegistrationSuccessTitle"), Tr("RegistrationSuccessDescription"), Tr("Start") }),
                (new ChangePasswordPageResult(), new[] { Tr("RegistrationSuccessTitle"), Tr("RegistrationSuccessDescription"), Tr("Start") }),
                (new NotificationDetailsPage(), new string[0]),
                (new TestPage(), new string[0]),
            };
            // Built without a star, the star's page has no video to play.
            Assert.NotNull(Ui.Run(() => new StarsProfilePage()));
            // Each page is pushed without animation, compared by its exact list of texts, then
            // left by going home.
            foreach (var (page, texts) in pages)
            {
                Ui.Run(() => Ui.Navigation.PushAsync(page, false));
                Ui.WaitFor(() => Ui.Page == page);
                Assert.Equal(texts, Ui.Run(() => Ui.Texts(page)));
                Ui.Home();
            }
            // Index 5 is the TestPage, which must hold exactly one video player.
            Assert.Single(Ui.Run(() => Ui.All(pages[5].Page).OfType<SGVideoPlayer>()));

            // The contact result page closes itself as a modal page.
            var contactResult = new ContactUsResultPage();
            Ui.Run(() => Ui.Navigation.PushModalAsync(contactResult, false));
            Ui.WaitFor(() => Ui.Page == contactResult);
            // Unlike the others, this page's button shows the literal "Ok" rather than a
            // translation.
            Assert.Equal(new[] { Tr("ContactUsSuccessTitle"), Tr("ContactUsSuccessDescription"), "Ok" }, Ui.Run(() => Ui.Texts(contactResult)));
            Ui.Tap(Ui.Run(() => Ui.WithText<SGButton>("Ok")));
            Ui.WaitForPage<StarsList>();
        }
    }
}
