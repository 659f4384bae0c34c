// Stand-in for the Android platform services of Xamarin.Forms.Platform.Android: what Forms asks
// of the platform (main-thread dispatch, timers, the animation ticker, sizes, hashes), answered
// through the host's main looper. With it, the device values and the system styles Forms needs.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class AndroidPlatformServices : IPlatformServices
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly Handler _handler;

        public AndroidPlatformServices(Looper mainLooper)
        {
            _handler = new Handler(mainLooper);
        }

        public bool IsInvokeRequired => !_handler.Looper.IsCurrentThread;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action)
        {
            _handler.Post(action);
        }

        /// <summary>Runs the callback on the main thread every interval for as long as it returns true.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var millis = (long)interval.TotalMilliseconds;
            void Tick()
            {
                if (callback())
                {
                    _handler.PostDelayed(Tick, millis);
                }
            }
            _handler.PostDelayed(Tick, millis);
        }

        public Ticker CreateTicker() => new AndroidTicker(_handler);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        /// <summary>Android's text sizes, in scaled units.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Header: return 96;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Http.GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException("The headless platform keeps no image cache.");
        }

        /// <summary>The phone has no browser or other app to open the address in.</summary>
        public void OpenUriAction(Uri uri)
        {
        }

        public void QuitApplication()
        {
            (Forms.Context as global::Android.App.Activity)?.Finish();
        }

        /// <summary>Nothing is drawn, so native views take no room.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(Size.Zero);
        }
    }

    /// <summary>Signals Forms' animations once a frame (16 ms) on the main looper while any runs.</summary>
    internal sealed class AndroidTicker : Ticker
    {
        private const int FrameMillis = 16;
        private readonly Handler _handler;
        private readonly object _lock = new object();
        private bool _enabled;
        private bool _scheduled;

        public AndroidTicker(Handler handler)
        {
            _handler = handler;
        }

        protected override void EnableTimer()
        {
            lock (_lock)
            {
                _enabled = true;
                Schedule();
            }
        }

        protected override void DisableTimer()
        {
            lock (_lock)
            {
                _enabled = false;
            }
        }

        private void Schedule()
        {
            if (!_scheduled)
            {
                _scheduled = _handler.PostDelayed(Tick, FrameMillis);
            }
        }

        private void Tick()
        {
            lock (_lock)
            {
                _scheduled = false;
                if (!_enabled)
                {
                    return;
                }
            }
            SendSignals();
            lock (_lock)
            {
                if (_enabled)
                {
                    Schedule();
                }
            }
        }
    }

    /// <summary>The screen of the phone the device stand-in plays: 1080 x 2340 pixels at density 2.75.</summary>
    internal sealed class AndroidDeviceInfo : DeviceInfo
    {
        private const double Density = 2.75;

        public AndroidDeviceInfo()
        {
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => new Size(1080, 2340);

        public override Size ScaledScreenSize => new Size(1080 / Density, 2340 / Density);

        public override double ScalingFactor => Density;
    }

    /// <summary>The system's text styles (Device.Styles), which apps' styles may be based on.</summary>
    internal sealed class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = LabelStyle(24),
                [Device.Styles.SubtitleStyleKey] = LabelStyle(16),
                [Device.Styles.BodyStyleKey] = LabelStyle(14),
                [Device.Styles.CaptionStyleKey] = LabelStyle(12),
                [Device.Styles.ListItemTextStyleKey] = LabelStyle(16),
                [Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14)
            };
        }

        private static Style LabelStyle(double fontSize)
        {
            return new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = fontSize } } };
        }
    }
}
