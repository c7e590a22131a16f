// Stand-in for the platform services of Xamarin.Forms.Platform.Android: Device's UI thread is the main looper,
// timers post to it, Application.Properties and the app's isolated storage live in the device folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

[assembly: Xamarin.Forms.Dependency(typeof(Xamarin.Forms.Platform.Android.ResourcesProvider))]
[assembly: Xamarin.Forms.Dependency(typeof(Xamarin.Forms.Platform.Android.Deserializer))]

namespace Xamarin.Forms.Platform.Android
{
    sealed class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient s_http = new HttpClient();

        public bool IsInvokeRequired => Looper.MyLooper() != Looper.MainLooper;

        /// <summary>
        /// The theme is always Light in this stub, while Xamarin.Forms on Android reads it from the
        /// device's night-mode setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action)
        {
            new Handler(Looper.MainLooper).Post(action);
        }

        public Ticker CreateTicker() => new AndroidTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
            return string.Concat(hash.Select(b => b.ToString("x2")));
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Caption: return 12;
                case NamedSize.Medium: return 17;
                case NamedSize.Body: return 16;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Large: return 22;
                case NamedSize.Title: return 24;
                case NamedSize.Header: return 96;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => s_http.GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStorage();

        public void OpenUriAction(Uri uri)
        {
            // No activity is started here: the URI is only recorded and printed, whereas
            // Xamarin.Forms on Android opens it through a view intent.
            HeadlessPlatform.OpenedUris.Add(uri);
            Console.WriteLine("[open] " + uri);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            new Handler(Looper.MainLooper).PostDelayed(() =>
            {
                if (callback())
                {
                    StartTimer(interval, callback);
                }
            }, (long)interval.TotalMilliseconds);
        }

        public void QuitApplication()
        {
            Console.WriteLine("[quit]");
        }

        // Nothing is measured without native views.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
    }

    // Animation frames, about 60 a second, on the UI thread.
    sealed class AndroidTicker : Ticker
    {
        Timer _timer;

        protected override void EnableTimer()
        {
            _timer = new Timer(state => new Handler(Looper.MainLooper).Post(() => SendSignals()), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    sealed class AndroidDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// The screen sizes and scaling are fixed in this stub, while Xamarin.Forms on Android
        /// reads them from the display's metrics.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    sealed class ResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// The dictionary is empty in this stub, so none of the device styles that Xamarin.Forms on
        /// Android supplies (such as the Device.Styles text styles) can be found here.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    // Application.Properties, kept in <device folder>/PropertyStore.forms.
    sealed class Deserializer : IDeserializer
    {
        static readonly DataContractSerializer s_serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        static string FilePath => Path.Combine(WelnoZa.Stubs.DeviceFolder.Path, "PropertyStore.forms");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            lock (s_serializer)
            {
                if (!File.Exists(FilePath))
                {
                    return Task.FromResult<IDictionary<string, object>>(null);
                }
                using (FileStream stream = File.OpenRead(FilePath))
                {
                    return Task.FromResult((IDictionary<string, object>)s_serializer.ReadObject(stream));
                }
            }
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            lock (s_serializer)
            {
                using (FileStream stream = File.Create(FilePath))
                {
                    s_serializer.WriteObject(stream, new Dictionary<string, object>(properties));
                }
            }
            return Task.CompletedTask;
        }
    }

    // The app's isolated storage: <device folder>/isolated.
    sealed class IsolatedStorage : IIsolatedStorageFile
    {
        static string Full(string path) => Path.Combine(WelnoZa.Stubs.DeviceFolder.Path, "isolated", path);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}
