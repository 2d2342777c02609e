// Stand-in for Google Play services Maps (Xamarin.GooglePlayServices.Maps, not served by any registry): no tiles are
// drawn; a GoogleMap keeps the markers, camera and padding the app sets and computes its visible region from them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Longitude = longitude >= -180 && longitude < 180 ? longitude : ((longitude - 180) % 360 + 360) % 360 - 180;
            Latitude = Math.Max(-90, Math.Min(90, latitude));
        }
        public double Latitude { get; }
        public double Longitude { get; }
        public override bool Equals(object o) => o is LatLng l && l.Latitude == Latitude && l.Longitude == Longitude;
        public override int GetHashCode() => Latitude.GetHashCode() ^ Longitude.GetHashCode();
        public override string ToString() => FormattableString.Invariant($"lat/lng: ({Latitude},{Longitude})");
    }

    public sealed class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds(LatLng southwest, LatLng northeast)
        {
            if (northeast.Latitude < southwest.Latitude)
                throw new Java.Lang.IllegalArgumentException($"southern latitude exceeds northern latitude ({southwest.Latitude} > {northeast.Latitude})");
            Southwest = southwest; Northeast = northeast;
        }
        public LatLng Southwest { get; }
        public LatLng Northeast { get; }
        public LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2,
            Southwest.Longitude <= Northeast.Longitude ? (Southwest.Longitude + Northeast.Longitude) / 2 : (Southwest.Longitude + Northeast.Longitude + 360) / 2);
        public static Builder InvokeBuilder() => new Builder();
        public override string ToString() => $"LatLngBounds{{southwest={Southwest}, northeast={Northeast}}}";

        public sealed class Builder : Java.Lang.Object
        {
            double south = double.PositiveInfinity, north = double.NegativeInfinity, west = double.NaN, east = double.NaN;
            /// <summary>
            /// Only widens toward the side the point lies on, with no wrap across the 180th
            /// meridian; the library's builder extends whichever way, east or west, gives the
            /// shorter span.
            /// </summary>
            public Builder Include(LatLng p)
            {
                south = Math.Min(south, p.Latitude); north = Math.Max(north, p.Latitude);
                if (double.IsNaN(west)) { west = east = p.Longitude; }
                else if (p.Longitude < west || p.Longitude > east) { if (p.Longitude < west) west = p.Longitude; else east = p.Longitude; }
                return this;
            }
            public LatLngBounds Build()
            {
                if (double.IsNaN(west)) throw new Java.Lang.IllegalStateException("no included points");
                return new LatLngBounds(new LatLng(south, west), new LatLng(north, east));
            }
        }
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom) { Target = target; Zoom = zoom; }
        public LatLng Target { get; }
        public float Zoom { get; }
    }

    /// <summary>An icon: a drawable resource id, or the default pin (ResourceId 0) tinted by Hue / Color.</summary>
    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(int resourceId, float hue) { ResourceId = resourceId; Hue = hue; }
        public int ResourceId { get; }
        public float Hue { get; }
        public int Color { get; internal set; }
        public string Text { get; internal set; }
    }
    public sealed class BitmapDescriptorFactory : Java.Lang.Object
    {
        public const float HueRed = 0f;
        public static BitmapDescriptor DefaultMarker() => new BitmapDescriptor(0, HueRed);
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor(resourceId, HueRed);
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public string Snippet { get; private set; }
        public BitmapDescriptor Icon { get; private set; }
        public MarkerOptions SetPosition(LatLng p) { Position = p; return this; }
        public MarkerOptions SetTitle(string t) { Title = t; return this; }
        public MarkerOptions SetSnippet(string s) { Snippet = s; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
    }

    public sealed class Marker : Java.Lang.Object
    {
        readonly GoogleMap map;
        internal Marker(GoogleMap map, MarkerOptions o) { this.map = map; Position = o.Position; Title = o.Title; Snippet = o.Snippet; Icon = o.Icon ?? BitmapDescriptorFactory.DefaultMarker(); Id = "m" + map.NextMarkerId++; }
        public string Id { get; }
        public LatLng Position { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
        public BitmapDescriptor Icon { get; private set; }
        public Java.Lang.Object Tag { get; set; }
        public bool IsRemoved => !map.MarkerList.Contains(this);
        public void SetIcon(BitmapDescriptor icon) => Icon = icon ?? BitmapDescriptorFactory.DefaultMarker();
        public void Remove() => map.MarkerList.Remove(this);
    }

    public sealed class VisibleRegion : Java.Lang.Object
    {
        public VisibleRegion(LatLngBounds bounds) { LatLngBounds = bounds; }
        public LatLngBounds LatLngBounds { get; }
    }
}

namespace Android.Gms.Maps
{
    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal LatLngBounds Bounds; internal int Padding; internal LatLng Target; internal float Zoom;
    }
    public sealed class CameraUpdateFactory : Java.Lang.Object
    {
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate { Bounds = bounds, Padding = padding };
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate { Target = latLng, Zoom = zoom };
    }

    public interface IOnMapReadyCallback : IJavaObject { void OnMapReady(GoogleMap googleMap); }

    public sealed class Projection : Java.Lang.Object
    {
        internal Projection(VisibleRegion r) { VisibleRegion = r; }
        public VisibleRegion VisibleRegion { get; }
    }

    /// <summary>
    /// The map: keeps its markers and camera. The visible region follows the camera and the map view's size in pixels
    /// (Web Mercator, 256 px tiles; a view not laid out counts as one tile). Camera moves end with the camera-idle listener,
    /// posted to the UI thread as on Android. A host taps the map with <see cref="Click"/> or a marker with <see cref="ClickMarker"/>.
    /// </summary>
    public sealed class GoogleMap : Java.Lang.Object
    {
        internal readonly List<Marker> MarkerList = new List<Marker>();
        internal int NextMarkerId;
        readonly MapView view;
        IOnCameraIdleListener cameraIdle; IOnMapClickListener mapClick; IOnMarkerClickListener markerClick;
        internal GoogleMap(MapView view) { this.view = view; }

        public IReadOnlyList<Marker> Markers => MarkerList;
        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2);
        public bool MyLocationEnabled { get; set; }
        public int[] Padding { get; private set; } = new int[4];
        public float MinZoomLevel => 2; public float MaxZoomLevel => 21;

        int W => view != null && view.Width > 0 ? view.Width : 256;
        int H => view != null && view.Height > 0 ? view.Height : 256;
        static double Y(double lat) { var s = Math.Sin(lat * Math.PI / 180); return 0.5 - Math.Log((1 + s) / (1 - s)) / (4 * Math.PI); }
        static double Lat(double y) => 90 - 360 * Math.Atan(Math.Exp((y - 0.5) * 2 * Math.PI)) / Math.PI;

        /// <summary>
        /// SetPadding neither shifts nor shrinks the region here, whereas on Android the visible
        /// region leaves out the padded edges.
        /// </summary>
        public Projection Projection
        {
            get
            {
                var c = CameraPosition; double scale = 256 * Math.Pow(2, c.Zoom);
                double halfW = Math.Min(0.5, W / scale / 2), halfH = H / scale / 2, cy = Y(c.Target.Latitude);
                return new Projection(new VisibleRegion(new LatLngBounds(
                    new LatLng(Lat(Math.Min(1, cy + halfH)), halfW >= 0.5 ? -180 : c.Target.Longitude - halfW * 360),
                    new LatLng(Lat(Math.Max(0, cy - halfH)), halfW >= 0.5 ? 179.999999 : c.Target.Longitude + halfW * 360))));
            }
        }

        /// <summary>
        /// A bounds update on a view not laid out is fitted into 256 px here, whereas the library
        /// throws for a map that has no size yet.
        /// </summary>
        public void MoveCamera(CameraUpdate update)
        {
            if (update.Bounds != null)
            {
                var b = update.Bounds;
                double w = Math.Max(1, W - Padding[0] - Padding[2] - 2 * update.Padding), h = Math.Max(1, H - Padding[1] - Padding[3] - 2 * update.Padding);
                double dx = ((b.Northeast.Longitude - b.Southwest.Longitude + 360) % 360) / 360, dy = Y(b.Southwest.Latitude) - Y(b.Northeast.Latitude);
                double zoom = Math.Min(dx > 0 ? Math.Log(w / 256 / dx, 2) : MaxZoomLevel, dy > 0 ? Math.Log(h / 256 / dy, 2) : MaxZoomLevel);
                CameraPosition = new CameraPosition(b.Center, (float)Math.Max(MinZoomLevel, Math.Min(MaxZoomLevel, zoom)));
            }
            else CameraPosition = new CameraPosition(update.Target, Math.Max(MinZoomLevel, Math.Min(MaxZoomLevel, update.Zoom)));
            var l = cameraIdle;
            if (l != null) new Handler(Looper.MainLooper).Post(l.OnCameraIdle);
        }
        /// <summary>
        /// Jumps straight to the new camera; the library animates the move over time.
        /// </summary>
        public void AnimateCamera(CameraUpdate update) => MoveCamera(update);

        public Marker AddMarker(MarkerOptions options) { var m = new Marker(this, options); MarkerList.Add(m); return m; }
        public void Clear() => MarkerList.Clear();
        public void SetPadding(int left, int top, int right, int bottom) => Padding = new[] { left, top, right, bottom };

        public void SetOnCameraIdleListener(IOnCameraIdleListener l) => cameraIdle = l;
        public void SetOnMapClickListener(IOnMapClickListener l) => mapClick = l;
        public void SetOnMarkerClickListener(IOnMarkerClickListener l) => markerClick = l;
        /// <summary>The map is "loaded" at once on this host: the callback is posted to the UI thread.</summary>
        public void SetOnMapLoadedCallback(IOnMapLoadedCallback cb) { if (cb != null) new Handler(Looper.MainLooper).Post(cb.OnMapLoaded); }

        public void Click(LatLng point) => mapClick?.OnMapClick(point);
        /// <summary>
        /// When the listener is missing or returns false, nothing else happens here; on Android the
        /// default is to center the camera on the marker and open its info window.
        /// </summary>
        public bool ClickMarker(Marker marker) => marker != null && !marker.IsRemoved && (markerClick?.OnMarkerClick(marker) ?? false);

        public interface IOnCameraIdleListener : IJavaObject { void OnCameraIdle(); }
        public interface IOnMapClickListener : IJavaObject { void OnMapClick(LatLng point); }
        public interface IOnMapLoadedCallback : IJavaObject { void OnMapLoaded(); }
        public interface IOnMarkerClickListener : IJavaObject { bool OnMarkerClick(Marker marker); }
    }

    /// <summary>The map's view: hands out its one GoogleMap (posted to the UI thread, as Android does) and takes the forwarded lifecycle calls.</summary>
    public class MapView : FrameLayout
    {
        GoogleMap map;
        public MapView(Context context) : base(context) { }
        public MapView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public MapView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        public GoogleMap Map => map ?? (map = new GoogleMap(this));
        /// <summary>
        /// The lifecycle calls below only record their name, whereas the library's MapView passes
        /// them on to the map it hosts.
        /// </summary>
        public string LifecycleState { get; private set; } = "new";
        public void GetMapAsync(IOnMapReadyCallback callback) { var m = Map; new Handler(Looper.MainLooper).Post(() => callback.OnMapReady(m)); }
        public void OnCreate(Bundle savedInstanceState) => LifecycleState = "created";
        public void OnStart() => LifecycleState = "started";
        public void OnResume() => LifecycleState = "resumed";
        public void OnPause() => LifecycleState = "paused";
        public void OnStop() => LifecycleState = "stopped";
        public void OnDestroy() => LifecycleState = "destroyed";
        public void OnLowMemory() { }
        /// <summary>
        /// Writes nothing to the bundle, unlike the library's MapView, which saves the map's state
        /// there.
        /// </summary>
        public void OnSaveInstanceState(Bundle outState) { }
    }
}
