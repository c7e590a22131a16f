// The fixture of every test: the shop's server stand-in on a free loopback port, a fresh device
// folder, and the app started the way AndroidHost starts it (SplashActivity, then MainActivity).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using AndroidHost;
using Microsoft.AspNetCore.Builder;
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
