/*
 * Tests the app's start through its UI and against the live server. Most tests set stored state
 * (app properties or saved credentials), start the app through the shared fixture, then wait on
 * the UI thread for the expected page or state. Expected texts come from the server's English
 * language data, so the checks follow whatever wording the server returns. The offline test
 * instead runs a separate host process without network access and reads the screen from its
 * standard output. All tests share one fixture through the "app" collection, so xUnit does not run
 * them in parallel.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using AndroidHost;
using WelnoZa.Core;
using WelnoZa.Models;
using WelnoZa.Pages.Stars;
using WelnoZa.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace WelnoZa.Tests
{
    /// <summary>
    /// The start: SplashActivity, MainActivity, App, its settings from the server and its first page.
    /// </summary>
    [Collection("app")]
    public class StartTests
    {
        readonly AppFixture _app;

        public StartTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void FirstStartShowsTheCarouselInTheServersLanguageAndItsLastSlideOpensTheStars()
        {
            Ui.Run(() =>
            {
                // Removing and saving the stored flag before starting makes the app treat this run
                // as a first start; Wait blocks until the save finishes.
                Application.Current.Properties.Remove("showCarousel");
                return Application.Current.SavePropertiesAsync();
            }).Wait();
            _app.Start();

            var carousel = Ui.WaitForPage<MainPage>();
            var english = WelnoZaAPI.GetSettings().Result.LanguageData["en"];
            var next = Ui.Run(() => Ui.Named<CustomElements.SGButton>("nextBTN"));
            var slides = Ui.Run(() => Ui.Named<CarouselView.FormsPlugin.Abstractions.CarouselViewControl>("carousel"));
            var first = Ui.Run(() => Ui.Texts(carousel));
            Assert.Contains(english["CAROUSEL_NEXT"], first);
            Assert.Contains(english["CAROUSEL_FIRST_SLIDE_MESSAGE"], first);

            Ui.Tap(next);
            // One tap moves to slide 1, where the next button is not yet ACTIVE; only on the last
            // slide, position 2, does it become ACTIVE, and the next tap leaves for StarsList.
            Assert.Equal(1, Ui.Run(() => slides.Position));
            Assert.NotEqual(first, Ui.Run(() => Ui.Texts(carousel)));
            Assert.NotEqual(CustomElements.ButtonType.ACTIVE, Ui.Run(() => next.Type));
            Ui.Tap(next);
            Assert.Equal(2, Ui.Run(() => slides.Position));
            Assert.Contains(english["CAROUSEL_THIRD_SLIDE_TITLE"], Ui.Run(() => Ui.Texts(carousel)));
            Assert.Equal(CustomElements.ButtonType.ACTIVE, Ui.Run(() => next.Type));
            Ui.Tap(next);
            Ui.WaitForPage<StarsList>();
            // Finishing the carousel stores the flag as false, so the restart below skips it and
            // opens StarsList directly.
            Assert.False((bool)Ui.Run(() => Application.Current.Properties["showCarousel"]));

            _app.Start();
            Ui.WaitForPage<StarsList>();
        }

        [Fact]
        public void StartWithStoredCredentialsSignsTheUserIn()
        {
            Ui.Run(() => User.CurrentUser.Logout());
            SettingsManager.UserName = AppFixture.Email;
            SettingsManager.Password = AppFixture.Password;

            _app.Start();

            Ui.WaitFor(() => User.CurrentUser.IsLoggedIn);
            Assert.Equal(AppFixture.Email, Ui.Run(() => User.CurrentUser.Email));
        }

        [Fact]
        public void StartWithoutNetworkShowsTheNoConnectionPage()
        {
            // unshare -rn runs the launcher in a new network namespace with no outside network.
            var start = new ProcessStartInfo("unshare", "-rn dotnet " + typeof(Launcher).Assembly.Location) { RedirectStandardOutput = true };
            start.Environment["WELNOZA_DEVICE_DIR"] = Path.Combine(_app.DeviceDir, "offline");
            var shown = new List<string>();
            using var host = Process.Start(start);
            // Output callbacks arrive on another thread, so every access to the list locks it.
            host.OutputDataReceived += (sender, line) => { lock (shown) shown.Add(line.Data?.Trim()); };
            host.BeginOutputReadLine();
            var english = WelnoZaAPI.GetSettings().Result.LanguageData["en"];
            var expected = new[] { "=== SuccessPage:", english["INTERNET_ACCESS"], english["NO_INTERNET_ACCESS"], english["OK"] };
            // Polls up to 300 times at 100 ms, about 30 seconds, until every expected line has
            // appeared.
            for (int i = 0; i < 300 && !expected.All(t => { lock (shown) return shown.Contains(t); }); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            host.Kill(true);
            lock (shown)
            {
                // Keeping only the expected lines and taking the first four checks that they
                // appeared exactly in this order.
                Assert.Equal(expected, shown.Where(expected.Contains).Take(4));
            }
        }

        [Fact]
        public void SettingsComeFromTheServer()
        {
            var settings = WelnoZaAPI.GetSettings().Result;

            // The app's loaded categories must match the server's, in the same order.
            Assert.Equal(settings.Categories.Select(c => c.Id), WelnoZaApplication.Settings.Categories.Select(c => c.Id));
            Assert.True(settings.LanguageData["ru"].ContainsKey("WelcomeTitle"));
            Assert.True(WelnoZaAPI.Login(AppFixture.Email, AppFixture.Password, "").Result);
            Assert.Equal(AppFixture.Email, WelnoZaAPI.GetProfile().Result.Email);
        }
    }
}
