// Stand-in for Xamarin.Forms' Android platform services: main thread, timers, named sizes, web streams and the measure of native views.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QuaveRa.Host.Platform
{
    internal sealed class HostPlatformServices : IPlatformServices
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly HostIsolatedStorageFile _storage = new HostIsolatedStorageFile();

        /// <summary>The main thread of the app whose code asks (of an ended app: its stopped loop); else of the app started last.</summary>
        private static MainThreadLoop Loop => MainThreadLoop.Current ?? HostPlatform.MainThread;

        public bool IsInvokeRequired => !Loop.IsMainThread;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => Loop.Post(action);

        public Ticker CreateTicker() => new HostTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToArray();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
            => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        /// <summary>Android's sizes in device-independent units.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await Http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                return null;
            }

            return await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => _storage;

        /// <summary>No browser here: the address is kept in HostPlatform.OpenedUris.</summary>
        public void OpenUriAction(Uri uri) => HostPlatform.RecordOpenedUri(uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback) => Loop.StartTimer(interval, callback);

        public void QuitApplication() => HostPlatform.Quit();

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            => NativeMeasure.Measure(view, widthConstraint, heightConstraint);
    }

    /// <summary>Animations off, as on a device whose animator duration scale is 0: each one jumps to its end.</summary>
    internal sealed class HostTicker : Ticker
    {
        public override bool SystemEnabled => false;

        protected override void DisableTimer()
        {
        }

        protected override void EnableTimer()
        {
        }
    }

    /// <summary>A phone screen of 411 x 891 units at 2.625 pixels a unit, held upright.</summary>
    internal sealed class HostDeviceInfo : DeviceInfo
    {
        public const double Width = 411;
        public const double Height = 891;

        public HostDeviceInfo()
        {
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => new Size(Width * ScalingFactor, Height * ScalingFactor);

        public override Size ScaledScreenSize => new Size(Width, Height);

        public override double ScalingFactor => 2.625;
    }
}
