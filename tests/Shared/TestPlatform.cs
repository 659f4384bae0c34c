/*
 * Installs a minimal IPlatformServices as Xamarin.Forms' Device.PlatformServices so controls can
 * be built in unit tests. Install goes through a Lazy, so only the first call creates and sets the
 * platform; later calls change nothing. Main-thread work runs inline, and the platform reports
 * Android and the light theme. Every service needing a real device throws NotSupportedException,
 * so a test that reaches a timer, ticker, sizes, colours, streams or storage fails at once. Those
 * services are the ticker, timers, sizes, colours, streams, storage, hashing and quitting.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LorvoVio.Tests.Shared
{
    /// <summary>
    /// The least of a Xamarin.Forms platform the controls need off a device: the test thread is
    /// the main thread, and bound values reach the controls at once. Nothing is drawn or measured.
    /// </summary>
    internal sealed class TestPlatform : IPlatformServices
    {
        /// <summary>
        /// Lazy's default mode is thread-safe, so even concurrent first calls run this factory only
        /// once.
        /// </summary>
        private static readonly Lazy<TestPlatform> Installed = new Lazy<TestPlatform>(() =>
        {
            var platform = new TestPlatform();
            Device.PlatformServices = platform;
            return platform;
        });

        /// <summary>
        /// Reading Value forces the factory to run; the discard only ignores the returned instance.
        /// </summary>
        internal static void Install() => _ = Installed.Value;

        /// <summary>
        /// Together with BeginInvokeOnMainThread running the action straight away, this makes the
        /// calling test thread count as the main thread.
        /// </summary>
        public bool IsInvokeRequired => false;

        /// <summary>
        /// Platform-specific values, such as OnPlatform choices, resolve to their Android entries.
        /// </summary>
        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => action();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        /// <summary>
        /// Animations would need a ticker, so any animated control fails here.
        /// </summary>
        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotSupportedException();

        public Color GetNamedColor(string name) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }
}
