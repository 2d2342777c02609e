// Stand-in for the small Android libraries the app calls (AndroidHUD, the YouTube Android Player API, App Center's
// Microsoft.Azure.Mobile, Plugin.CurrentActivity, Plugin.Geolocator; none served by any registry): plain state a host can
// read (the HUD's status, the player's cued video, the started App Center services); the locator answers from settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Com.Google.Android.Youtube.Player;
using Plugin.Geolocator.Abstractions;

namespace AndroidHUD
{
    public enum MaskType { None = 1, Clear = 2, Black = 3 }

    /// <summary>The progress HUD: keeps what it shows until dismissed.</summary>
    public class AndHUD
    {
        public static AndHUD Shared { get; } = new AndHUD();
        public bool IsShowing { get; private set; }
        public string CurrentStatus { get; private set; }
        public int CurrentProgress { get; private set; }
        public MaskType CurrentMaskType { get; private set; }
        /// <summary>
        /// Only records the status, progress and mask; nothing is drawn, whereas AndroidHUD shows a
        /// progress dialog over the context.
        /// </summary>
        public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black, TimeSpan? timeout = null,
            Action clickCallback = null, bool centered = true, Action cancelCallback = null)
        {
            IsShowing = true; CurrentStatus = status; CurrentProgress = progress; CurrentMaskType = maskType;
            if (timeout.HasValue) Task.Delay(timeout.Value).ContinueWith(_ => new Handler(Looper.MainLooper).Post(() => Dismiss(context)));
        }
        public void Dismiss(Context context = null) { IsShowing = false; CurrentStatus = null; }
    }
}

namespace Com.Google.Android.Youtube.Player
{
    public interface IYouTubePlayerProvider : IJavaObject { void Initialize(string developerKey, IYouTubePlayerOnInitializedListener listener); }
    public interface IYouTubePlayerOnInitializedListener : IJavaObject
    {
        void OnInitializationSuccess(IYouTubePlayerProvider provider, IYouTubePlayer player, bool wasRestored);
        void OnInitializationFailure(IYouTubePlayerProvider provider, YouTubeInitializationResult errorReason);
    }
    public interface IYouTubePlayerOnFullscreenListener : IJavaObject { void OnFullscreen(bool isFullscreen); }
    public interface IYouTubePlayerPlaybackEventListener : IJavaObject
    {
        void OnBuffering(bool isBuffering); void OnPaused(); void OnPlaying(); void OnSeekTo(int newPositionMillis); void OnStopped();
    }
    public interface IYouTubePlayer : IJavaObject
    {
        void CueVideo(string videoId);
        void SetFullscreen(bool fullscreen);
        void SetOnFullscreenListener(IYouTubePlayerOnFullscreenListener listener);
        void SetPlaybackEventListener(IYouTubePlayerPlaybackEventListener listener);
    }
    public sealed class YouTubeInitializationResult : Java.Lang.Enum
    {
        YouTubeInitializationResult(string name) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; }
        readonly string name;
        public static readonly YouTubeInitializationResult Success = new YouTubeInitializationResult("SUCCESS"),
            ServiceMissing = new YouTubeInitializationResult("SERVICE_MISSING");
        public override string Name() => name;
        public override string ToString() => name;
    }

    /// <summary>The player: keeps the cued video and the fullscreen state, and tells its listeners about fullscreen changes.</summary>
    public class YouTubePlayer : Java.Lang.Object, IYouTubePlayer
    {
        IYouTubePlayerOnFullscreenListener fullscreenListener;
        public string CuedVideoId { get; private set; }
        public bool Fullscreen { get; private set; }
        public IYouTubePlayerPlaybackEventListener PlaybackEventListener { get; private set; }
        public void CueVideo(string videoId) => CuedVideoId = videoId;
        public void SetFullscreen(bool fullscreen) { if (Fullscreen == fullscreen) return; Fullscreen = fullscreen; fullscreenListener?.OnFullscreen(fullscreen); }
        public void SetOnFullscreenListener(IYouTubePlayerOnFullscreenListener listener) => fullscreenListener = listener;
        public void SetPlaybackEventListener(IYouTubePlayerPlaybackEventListener listener) => PlaybackEventListener = listener;
    }

    /// <summary>
    /// The player fragment: once initialized, it reports its player to the listener, posted to the UI thread (a second
    /// Initialize of the same fragment reports the same player as restored). No video is played on this host.
    /// </summary>
    public class YouTubePlayerFragment : Fragment, IYouTubePlayerProvider
    {
        public YouTubePlayer Player { get; private set; }
        public string DeveloperKey { get; private set; }
        public static YouTubePlayerFragment NewInstance() => new YouTubePlayerFragment();
        /// <summary>
        /// Always reports success, posted to the main looper; the real fragment connects to the
        /// YouTube service and can report OnInitializationFailure instead.
        /// </summary>
        public void Initialize(string developerKey, IYouTubePlayerOnInitializedListener listener)
        {
            DeveloperKey = developerKey;
            bool restored = Player != null;
            var player = Player ?? (Player = new YouTubePlayer());
            new Handler(Looper.MainLooper).Post(() => listener.OnInitializationSuccess(this, player, restored));
        }
    }
}

namespace Microsoft.Azure.Mobile
{
    /// <summary>App Center: records the secret and the services started; nothing is sent.</summary>
    public static class MobileCenter
    {
        public static string AppSecret { get; private set; }
        public static readonly List<Type> StartedServices = new List<Type>();
        public static bool Configured => AppSecret != null;
        /// <summary>
        /// Only stores the secret and appends the service types on every call; App Center would
        /// start the services and send their data.
        /// </summary>
        public static void Start(string appSecret, params Type[] services) { AppSecret = appSecret; StartedServices.AddRange(services); }
    }
}
namespace Microsoft.Azure.Mobile.Analytics { public static class Analytics { public static bool Enabled { get; set; } = true; } }
namespace Microsoft.Azure.Mobile.Crashes { public static class Crashes { public static bool Enabled { get; set; } = true; } }

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity { Activity Activity { get; set; } }
    public class CurrentActivityImplementation : ICurrentActivity { public Activity Activity { get; set; } }
    /// <summary>
    /// Activity is only what callers assign; Plugin.CurrentActivity's Init registers lifecycle
    /// callbacks that keep it current, which this stub lacks.
    /// </summary>
    public static class CrossCurrentActivity { public static ICurrentActivity Current { get; } = new CurrentActivityImplementation(); }
}

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public Position() { }
        public Position(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; Timestamp = DateTimeOffset.Now; }
        public DateTimeOffset Timestamp { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Accuracy { get; set; }
    }
    public enum GeolocationError { PositionUnavailable, Unauthorized }
    public class GeolocationException : Exception
    {
        public GeolocationException(GeolocationError error) : base("A geolocation error occured: " + error) { Error = error; }
        public GeolocationError Error { get; }
    }
    public interface IGeolocator
    {
        double DesiredAccuracy { get; set; }
        bool IsGeolocationAvailable { get; }
        bool IsGeolocationEnabled { get; }
        Task<Position> GetPositionAsync(int timeoutMilliseconds = Timeout.Infinite, CancellationToken? token = null, bool includeHeading = false);
    }
}

namespace Plugin.Geolocator
{
    /// <summary>
    /// The device's location, from settings: <see cref="Position"/> if set, else the environment variable
    /// ZENNOREX_LOCATION ("lat,lng", invariant culture). With neither, no fix is available (GeolocationException).
    /// </summary>
    public class GeolocatorImplementation : IGeolocator
    {
        public static Position Position { get; set; }
        public double DesiredAccuracy { get; set; } = 100;
        /// <summary>
        /// Always true here, while the plugin checks the device's location providers.
        /// </summary>
        public bool IsGeolocationAvailable => true;
        public bool IsGeolocationEnabled => Current() != null;
        static Position Current()
        {
            if (Position != null) return Position;
            var parts = Environment.GetEnvironmentVariable("ZENNOREX_LOCATION")?.Split(',');
            return parts?.Length == 2 && double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
                && double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lng) ? new Position(lat, lng) : null;
        }
        /// <summary>
        /// The timeout, includeHeading and DesiredAccuracy are ignored and the answer comes at once
        /// from settings, where the plugin waits for a fix and can time out.
        /// </summary>
        public Task<Position> GetPositionAsync(int timeoutMilliseconds = Timeout.Infinite, CancellationToken? token = null, bool includeHeading = false)
        {
            if (token?.IsCancellationRequested == true) return Task.FromCanceled<Position>(token.Value);
            var p = Current();
            if (p == null) return Task.FromException<Position>(new GeolocationException(GeolocationError.PositionUnavailable));
            return Task.FromResult(new Position(p.Latitude, p.Longitude) { Accuracy = p.Accuracy });
        }
    }
    public static class CrossGeolocator { public static IGeolocator Current { get; } = new GeolocatorImplementation(); }
}
