// Stand-in for the Google Maps Android utility library's clustering (Xamarin binding, not served by any registry):
// the manager keeps its items, groups them by on-screen distance at the camera's zoom and has the renderer put one
// marker per item or per cluster on the GoogleMap; marker taps come back to the cluster / item listeners.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Com.Google.Maps.Android.Clustering.Algo;
using Com.Google.Maps.Android.Clustering.View;

namespace Com.Google.Maps.Android.Clustering
{
    public interface IClusterItem : IJavaObject
    {
        LatLng Position { get; }
        string Title { get; }
        string Snippet { get; }
    }
    public interface ICluster : IJavaObject
    {
        LatLng Position { get; }
        ICollection Items { get; }
        int Size { get; }
    }

    public class ClusterManager : Java.Lang.Object, GoogleMap.IOnCameraIdleListener, GoogleMap.IOnMarkerClickListener
    {
        readonly GoogleMap map;
        IClusterRenderer renderer;
        IOnClusterClickListener clusterClick; IOnClusterItemClickListener itemClick;
        float lastZoom = float.NaN;
        public ClusterManager(Context context, GoogleMap map) { this.map = map; renderer = new DefaultClusterRenderer(context, map, this); }
        public IAlgorithm Algorithm { get; set; } = new NonHierarchicalDistanceBasedAlgorithm();
        public IClusterRenderer Renderer { get => renderer; set { renderer?.OnRemove(); renderer = value; } }
        public void AddItem(Java.Lang.Object item) => Algorithm.AddItem((IClusterItem)item);
        public void AddItems(ICollection items) { foreach (IClusterItem i in items) Algorithm.AddItem(i); }
        public void RemoveItem(Java.Lang.Object item) => Algorithm.RemoveItem((IClusterItem)item);
        public void ClearItems() => Algorithm.ClearItems();
        /// <summary>Re-clusters at the current zoom and has the renderer redraw the markers.</summary>
        public void Cluster() { lastZoom = map.CameraPosition.Zoom; renderer.OnClustersChanged(Algorithm.GetClusters(lastZoom)); }
        /// <summary>
        /// Re-clustering here runs at once on the calling thread, while the library's manager
        /// clusters on a background task.
        /// </summary>
        public void OnCameraIdle() { if (map.CameraPosition.Zoom != lastZoom) Cluster(); }
        public bool OnMarkerClick(Marker marker)
        {
            var r = renderer as DefaultClusterRenderer;
            var cluster = r?.GetCluster(marker);
            if (cluster != null) return clusterClick?.OnClusterClick(cluster) ?? false;
            var item = r?.GetClusterItem(marker);
            return item != null && (itemClick?.OnClusterItemClick((Java.Lang.Object)item) ?? false);
        }
        public void SetOnClusterClickListener(IOnClusterClickListener l) => clusterClick = l;
        public void SetOnClusterItemClickListener(IOnClusterItemClickListener l) => itemClick = l;

        public interface IOnClusterClickListener : IJavaObject { bool OnClusterClick(ICluster cluster); }
        public interface IOnClusterItemClickListener : IJavaObject { bool OnClusterItemClick(Java.Lang.Object item); }
    }
}

namespace Com.Google.Maps.Android.Clustering.Algo
{
    public interface IAlgorithm
    {
        void AddItem(IClusterItem item);
        void RemoveItem(IClusterItem item);
        void ClearItems();
        ICollection<IClusterItem> Items { get; }
        IList<ICluster> GetClusters(float zoom);
    }

    public class StaticCluster : Java.Lang.Object, ICluster
    {
        readonly List<IClusterItem> items = new List<IClusterItem>();
        public StaticCluster(LatLng center) { Position = center; }
        public LatLng Position { get; }
        public ICollection Items => items;
        public int Size => items.Count;
        public void Add(IClusterItem item) => items.Add(item);
    }

    /// <summary>Groups each not yet grouped item with all items within 100 px (at the given zoom) around it, in insertion order.</summary>
    public class NonHierarchicalDistanceBasedAlgorithm : IAlgorithm
    {
        readonly List<IClusterItem> items = new List<IClusterItem>();
        public int MaxDistanceBetweenClusteredItems { get; set; } = 100;
        public void AddItem(IClusterItem item) { lock (items) items.Add(item); }
        public void RemoveItem(IClusterItem item) { lock (items) items.Remove(item); }
        public void ClearItems() { lock (items) items.Clear(); }
        public ICollection<IClusterItem> Items { get { lock (items) return items.ToList(); } }
        static double X(LatLng p) => p.Longitude / 360 + 0.5;
        static double Y(LatLng p) { var s = Math.Sin(p.Latitude * Math.PI / 180); return 0.5 - Math.Log((1 + s) / (1 - s)) / (4 * Math.PI); }
        public IList<ICluster> GetClusters(float zoom)
        {
            double span = MaxDistanceBetweenClusteredItems / Math.Pow(2, (int)zoom) / 256 / 2;
            var all = Items; var done = new HashSet<IClusterItem>(); var result = new List<ICluster>();
            foreach (var c in all)
            {
                if (!done.Add(c)) continue;
                var cluster = new StaticCluster(c.Position); cluster.Add(c);
                foreach (var o in all)
                    if (!done.Contains(o) && Math.Abs(X(o.Position) - X(c.Position)) <= span && Math.Abs(Y(o.Position) - Y(c.Position)) <= span) { done.Add(o); cluster.Add(o); }
                result.Add(cluster);
            }
            return result;
        }
    }
}

namespace Com.Google.Maps.Android.Clustering.View
{
    public interface IClusterRenderer : IJavaObject
    {
        void OnClustersChanged(IList<ICluster> clusters);
        void OnRemove();
    }

    /// <summary>
    /// Puts one marker per item, or one per cluster bigger than <see cref="MinClusterSize"/> (its icon carries
    /// <see cref="GetColor"/> and the size), on the map, and remembers which marker stands for what.
    /// </summary>
    public class DefaultClusterRenderer : Java.Lang.Object, IClusterRenderer
    {
        readonly GoogleMap map;
        readonly Dictionary<IClusterItem, Marker> itemMarkers = new Dictionary<IClusterItem, Marker>();
        readonly Dictionary<Marker, ICluster> clusterMarkers = new Dictionary<Marker, ICluster>();
        public DefaultClusterRenderer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public DefaultClusterRenderer(Context context, GoogleMap map, ClusterManager clusterManager) { this.map = map; }
        public int MinClusterSize { get; set; } = 4;

        /// <summary>
        /// Gives one fixed color whatever the size, whereas the library's renderer varies the hue
        /// with the cluster size.
        /// </summary>
        protected virtual int GetColor(int clusterSize) => unchecked((int)0xff0099cc);
        protected virtual bool ShouldRenderAsCluster(ICluster cluster) => cluster.Size > MinClusterSize;
        protected virtual void OnBeforeClusterItemRendered(Java.Lang.Object item, MarkerOptions markerOptions) { }
        protected virtual void OnBeforeClusterRendered(ICluster cluster, MarkerOptions markerOptions)
        {
            var icon = BitmapDescriptorFactory.DefaultMarker(); icon.Color = GetColor(cluster.Size); icon.Text = cluster.Size.ToString();
            markerOptions.SetIcon(icon);
        }

        /// <summary>
        /// Runs at once on the calling thread, removing every marker and adding new ones with no
        /// animation; the library's renderer does this work in the background and animates markers
        /// between clusters.
        /// </summary>
        public virtual void OnClustersChanged(IList<ICluster> clusters)
        {
            OnRemove();
            foreach (var c in clusters)
            {
                if (ShouldRenderAsCluster(c))
                {
                    var o = new MarkerOptions().SetPosition(c.Position);
                    OnBeforeClusterRendered(c, o);
                    clusterMarkers[map.AddMarker(o)] = c;
                    continue;
                }
                foreach (IClusterItem i in c.Items)
                {
                    var o = new MarkerOptions().SetPosition(i.Position).SetTitle(i.Title).SetSnippet(i.Snippet);
                    OnBeforeClusterItemRendered((Java.Lang.Object)i, o);
                    itemMarkers[i] = map.AddMarker(o);
                }
            }
        }
        public virtual void OnRemove()
        {
            foreach (var m in itemMarkers.Values.Concat(clusterMarkers.Keys)) m.Remove();
            itemMarkers.Clear(); clusterMarkers.Clear();
        }

        /// <summary>The marker showing this item on its own, or null while it is part of a cluster or off the map.</summary>
        public Marker GetMarker(Java.Lang.Object item) => item is IClusterItem i && itemMarkers.TryGetValue(i, out var m) && !m.IsRemoved ? m : null;
        public ICluster GetCluster(Marker marker) => marker != null && clusterMarkers.TryGetValue(marker, out var c) ? c : null;
        public IClusterItem GetClusterItem(Marker marker) => itemMarkers.FirstOrDefault(kv => kv.Value == marker).Key;
    }
}
