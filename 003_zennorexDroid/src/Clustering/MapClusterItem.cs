/*
 * Wraps a map position and its view model as a Java object that implements the clustering
 * library's IClusterItem, so the Java ClusterManager can hold it. The marker title comes from the
 * model's name, and no snippet is given.
 */
using System;
using Android.Gms.Maps.Model;
using Com.Google.Maps.Android.Clustering;
using Java.Lang;
using zennorex.Core;

namespace zennorex.Droid.Clustering
{
    public class MapClusterItem : Java.Lang.Object, IClusterItem
    {
        public GeoPointViewModel Model { get; protected set; }

        public MapClusterItem(LatLng position, GeoPointViewModel model)
        {
            Position = position;
            Model = model;
        }

        public LatLng Position { get; private set; }

        public string Snippet => null;

        public string Title => Model.Name;
    }
}
