// The fixture of every test: the shop's server stand-in on a free loopback port, a fresh device
// folder, and the app started the way AndroidHost starts it (SplashActivity, then MainActivity).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using AndroidHost;
using Microsoft.AspNetCore.Builder;
using WelnoZa.Pages.General;
using WelnoZa.Pages.Stars;
using WelnoZaServer;
using Xamarin.Forms;
using Xunit;

namespace WelnoZa.Tests
{
    public sealed class AppFixture : IDisposable
    {
        public const string Email = "demo@welnoza.example";
        public const string Password = "Demo2024pw";

        public WebApplication Server { get; }

        public string ServerUrl { get; }

        public string DeviceDir { get; }

        public AppFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ServerUrl = "http://127.0.0.1:" + port;
            Server = ShopServer.Build(new[] { "--urls", ServerUrl });
            Server.StartAsync().GetAwaiter().GetResult();
            DeviceDir = Path.Combine(Path.GetTempPath(), "welnoza-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("WELNOZA_API_URL", ServerUrl);
            Environment.SetEnvironmentVariable("WELNOZA_DEVICE_DIR", DeviceDir);
            Start();
        }

        /// <summary>
        /// Starts the app as a tap on its icon does, and waits for its first screen after loading.
        /// </summary>
        public void Start()
        {
            var before = Application.Current;
            Launcher.Start();
            Ui.WaitFor(() => Application.Current != before && Application.Current.MainPage is NavigationPage);
        }

        /// <summary>
        /// Starts the app as a user who has seen the welcome carousel.
        /// </summary>
        public void StartPastTheCarousel()
        {
            Ui.Run(() =>
            {
                Application.Current.Properties["showCarousel"] = false;
                return Application.Current.SavePropertiesAsync();
            }).Wait();
            Start();
        }

        /// <summary>
        /// Goes back to the star list; where the welcome carousel shows instead, starts past it.
        /// </summary>
        public StarsList Stars()
        {
            Ui.Home();
            if (!(Ui.Run(() => Ui.Page) is StarsList))
            {
                StartPastTheCarousel();
            }
            return Ui.WaitForPage<StarsList>();
        }

        /// <summary>
        /// From the star list, taps the profile icon and waits for the home menu.
        /// </summary>
        public HomePage OpenHome()
        {
            var stars = Stars();
            Ui.Tap(Ui.Run(() => Ui.All(stars).OfType<Image>().Single(i => (i.Source as FileImageSource)?.File == "profileIcon")));
            return Ui.WaitForPage<HomePage>();
        }

        public void Dispose()
        {
            Server.StopAsync().GetAwaiter().GetResult();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
