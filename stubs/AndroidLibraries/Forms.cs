// Stand-in for Xamarin.Forms' Android platform assembly (Xamarin.Forms.Platform.Android, not usable off Android):
// Forms.Init hands Xamarin.Forms the platform services (the main looper's UI thread, timers, assemblies for DependencyService)
// and the device info; ToAndroid converts colours.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }
        public static Context Context { get; private set; }

        /// <summary>
        /// Only the context, platform services and device info are set and the bundle is unused;
        /// Xamarin.Forms' own Init also registers the renderers and other platform handlers.
        /// </summary>
        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new Platform.Android.AndroidPlatformServices();
            var m = activity?.Resources?.DisplayMetrics;
            Device.Info = new Platform.Android.AndroidDeviceInfo(m?.WidthPixels ?? 0, m?.HeightPixels ?? 0, m?.Density ?? 1);
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self) =>
            new AColor((byte)(byte.MaxValue * self.R), (byte)(byte.MaxValue * self.G), (byte)(byte.MaxValue * self.B), (byte)(byte.MaxValue * self.A));
        public static AColor ToAndroid(this Color self, Color defaultColor) => self.IsDefault ? defaultColor.ToAndroid() : self.ToAndroid();
    }

    public class AndroidDeviceInfo : DeviceInfo
    {
        public AndroidDeviceInfo(int widthPixels, int heightPixels, double density)
        {
            PixelScreenSize = new Size(widthPixels, heightPixels); ScalingFactor = density;
            ScaledScreenSize = new Size(widthPixels / density, heightPixels / density);
            // The orientation is fixed from the pixel sizes passed here, whereas Xamarin.Forms'
            // Android device info follows later configuration changes.
            CurrentOrientation = heightPixels >= widthPixels ? DeviceOrientation.Portrait : DeviceOrientation.Landscape;
        }
        public override Size PixelScreenSize { get; }
        public override Size ScaledScreenSize { get; }
        public override double ScalingFactor { get; }
    }

    public class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();
        static void Post(Action a) => new Handler(Looper.MainLooper).Post(a);
        public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// Always Light here, whereas Xamarin.Forms on Android reads the night-mode flag of the
        /// current configuration.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public void BeginInvokeOnMainThread(Action action) => Post(action);
        public Ticker CreateTicker() => new LooperTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create()) return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }
        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) =>
            http.GetAsync(uri, cancellationToken).ContinueWith(t => t.Result.Content.ReadAsStreamAsync()).Unwrap();
        /// <summary>
        /// Storage is a folder under the machine's temp path, not the app's isolated storage that
        /// Xamarin.Forms uses.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage(Path.Combine(Path.GetTempPath(), "zennorex.Droid", "files", ".isolated"));
        /// <summary>Opens the URI the Android way: a VIEW intent started from the application context (recorded by the host).</summary>
        public void OpenUriAction(Uri uri) =>
            (Forms.Context ?? global::Android.App.Application.Context).StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString())).AddFlags(ActivityFlags.NewTask));
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var handler = new Handler(Looper.MainLooper);
            Action tick = null;
            tick = () => { if (callback()) handler.PostDelayed(tick, (long)interval.TotalMilliseconds); };
            handler.PostDelayed(tick, (long)interval.TotalMilliseconds);
        }
        public void QuitApplication() { }
        /// <summary>
        /// Gives an empty request instead of measuring the view's native Android control as
        /// Xamarin.Forms does.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        /// <summary>Animation ticks every 16 ms, delivered on the UI thread.</summary>
        sealed class LooperTicker : Ticker
        {
            Timer timer;
            protected override void EnableTimer() => timer = new Timer(_ => Post(() => SendSignals()), null, 16, 16);
            protected override void DisableTimer() { timer?.Dispose(); timer = null; }
        }

        sealed class FolderStorage : IIsolatedStorageFile
        {
            readonly string root;
            public FolderStorage(string root) { this.root = root; Directory.CreateDirectory(root); }
            string P(string path) => Path.Combine(root, path);
            public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(P(path)); return Task.CompletedTask; }
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(P(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(P(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(P(path))));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new FileStream(P(path), mode, access));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(P(path), mode, access, share));
        }
    }
}
