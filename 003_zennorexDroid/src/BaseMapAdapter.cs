using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Gms.Maps.Model;
using zennorex.Core;
using zennorex.Droid.Clustering;

namespace zennorex.Droid
{
    /// <summary>
    /// Source of one map category (one bottom-bar tab of OnTheRoadFragment): its titles, its filter
    /// panel for the search sheet and its markers.
    /// </summary>
    public abstract class BaseMapAdapter
    {
        /// <summary>
        /// Headline shown above the map while this category is selected.
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        /// Headline of the search sheet opened from this category.
        /// </summary>
        public abstract string SearchTitle { get; }

        /// <summary>
        /// Filter panel shown in the search sheet below the address field, or null when the
        /// category has no filter.
        /// </summary>
        public abstract ExtraSearchFragment ExtraSearchFragment { get; }

        public abstract ScreenName ScreenName { get; }

        /// <summary>
        /// Markers for the visible box; null when loading failed, an empty list when there are
        /// none.
        /// </summary>
        public abstract Task<List<MapClusterItem>> GetMapMarkers(LatLngBounds box);

        /// <summary>
        /// Wraps a point for the cluster manager at the point's own coordinates.
        /// </summary>
        protected MapClusterItem GetClusterItem(GeoPointViewModel model)
        {
            return new MapClusterItem(new LatLng(model.Latitude, model.Longitude), model);
        }
    }
}
