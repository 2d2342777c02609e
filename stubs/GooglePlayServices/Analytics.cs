// Stand-in for Google Play services Analytics (Xamarin.GooglePlayServices.Analytics, not served by any registry):
// nothing leaves the device; a tracker keeps the hits it was sent, as the measurement-protocol parameter maps.
using System.Collections.Generic;
using Android.Content;

namespace Android.Gms.Analytics
{
    public sealed class GoogleAnalytics : Java.Lang.Object
    {
        static GoogleAnalytics instance;
        readonly Dictionary<string, Tracker> trackers = new Dictionary<string, Tracker>();
        public static GoogleAnalytics GetInstance(Context context) => instance ?? (instance = new GoogleAnalytics());
        public Tracker NewTracker(string trackingId) { lock (trackers) return trackers.TryGetValue(trackingId ?? "", out var t) ? t : trackers[trackingId ?? ""] = new Tracker(trackingId); }
    }

    public sealed class Tracker : Java.Lang.Object
    {
        internal Tracker(string trackingId) { TrackingId = trackingId; }
        public string TrackingId { get; }
        public string ScreenName { get; private set; }
        /// <summary>Every hit sent, with the tracker's id (&amp;tid) and current screen (&amp;cd) added.</summary>
        public readonly List<IDictionary<string, string>> Hits = new List<IDictionary<string, string>>();
        public void SetScreenName(string screenName) => ScreenName = screenName;
        /// <summary>
        /// Only adds the hit to Hits, so nothing is sent; the library's tracker instead queues each
        /// hit for dispatch to Google Analytics.
        /// </summary>
        public void Send(IDictionary<string, string> parameters)
        {
            var hit = new Dictionary<string, string>(parameters) { ["&tid"] = TrackingId };
            if (ScreenName != null) hit["&cd"] = ScreenName;
            lock (Hits) Hits.Add(hit);
        }
    }

    public static class HitBuilders
    {
        public class HitBuilder : Java.Lang.Object
        {
            protected readonly Dictionary<string, string> Map = new Dictionary<string, string>();
            protected HitBuilder(string type) { Map["&t"] = type; }
            protected void Set(string key, string value) { if (value == null) Map.Remove(key); else Map[key] = value; }
            public IDictionary<string, string> Build() => new Dictionary<string, string>(Map);
        }
        public sealed class EventBuilder : HitBuilder
        {
            public EventBuilder() : base("event") { }
            public EventBuilder SetCategory(string category) { Set("&ec", category); return this; }
            public EventBuilder SetAction(string action) { Set("&ea", action); return this; }
            public EventBuilder SetLabel(string label) { Set("&el", label); return this; }
        }
        public sealed class ScreenViewBuilder : HitBuilder { public ScreenViewBuilder() : base("screenview") { } }
    }
}
