/*
 * Renders clustered map points with one icon per point type, and tracks one selected item whose
 * marker gets the active variant. SelectMarker and DeselectMarker swap the icon on a marker that
 * is already drawn. OnBeforeClusterItemRendered applies the same choice when the clustering
 * library draws a marker later. So a selection made while the item sits inside a cluster still
 * shows once the item is drawn alone. GetIcon is the single mapping from point type and active
 * state to a drawable, and every cluster bubble gets one grey colour.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Java.Lang;
using System;
using zennorex.Core;
using zennorex.Core.Theme;
using Com.Google.Maps.Android.Clustering;
using Com.Google.Maps.Android.Clustering.View;
using Xamarin.Forms.Platform.Android;

namespace zennorex.Droid.Clustering
{
    public class CustomIconRenderer : DefaultClusterRenderer
    {

        public CustomIconRenderer(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        public CustomIconRenderer(Context p0, GoogleMap p1, ClusterManager p2) : base(p0, p1, p2)
        {
        }

        /// <summary>
        /// Holds at most one selection, and null means nothing is selected. It is read whenever an
        /// item marker is rendered.
        /// </summary>
        MapClusterItem selectedItem;

        public void SelectMarker(MapClusterItem item)
        {
            selectedItem = item;
            // GetMarker gives null when the item has no marker of its own on the map, for instance
            // while it is folded into a cluster. The stored selection still applies when the item
            // is rendered later.
            var marker = GetMarker(item);
            if(marker != null)
            {
                marker.SetIcon(GetIcon(selectedItem, true));
            }
        }

        public void DeselectMarker()
        {
            if(selectedItem != null)
            {
                var marker = GetMarker(selectedItem);
                if(marker != null)
                {
                    var icon = GetIcon(selectedItem, false);
                    if(icon != null)
                    {
                        marker.SetIcon(icon);
                    }
                }
            }
            // Cleared even when no marker was found, so a later render of that item uses the
            // inactive icon.
            selectedItem = null;
        }

        protected override void OnBeforeClusterItemRendered(Java.Lang.Object poi, MarkerOptions options)
        {
            if(poi is MapClusterItem item)
            {  
                // The item counts as active only if it is the same object last given to
                // SelectMarker.
                options.SetIcon(GetIcon(item, item == selectedItem));
            }
        }


        private BitmapDescriptor GetIcon(MapClusterItem mci, bool isActive)
        {
            // Zero marks "no drawable chosen". It stays zero for point types without a case here,
            // and for a PARKING_SPACE whose model is not a ParkingSpace. In both cases the default
            // map pin is used below.
            int res = 0;

            switch (mci.Model.Type)
            {
                case GeoPointType.CHARGE_POINT:
                    res = isActive ? Resource.Drawable.filter_emobility_charging_active : Resource.Drawable.filter_emobility_charging;
                    break;

                case GeoPointType.BARECAS_STATION:
                    res = isActive ? Resource.Drawable.filter_emobility_barecas_active : Resource.Drawable.filter_emobility_barecas;
                    break;

                case GeoPointType.GAS_STATION:
                    res = isActive ? Resource.Drawable.filter_gas_s_active : Resource.Drawable.filter_gas;
                    break;

                case GeoPointType.CAR_WASHING_STATION:
                    res = isActive ? Resource.Drawable.filter_washstation_active : Resource.Drawable.filter_washstation;
                    break;

                case GeoPointType.WORKSHOP:
                    res = isActive ? Resource.Drawable.filter_workshop_active : Resource.Drawable.filter_workshop;
                    break;

                case GeoPointType.PARKING_SPACE:
                    // Garages and open parking zones share one point type but get different icons,
                    // so the concrete model class is needed to tell them apart.
                    if (mci.Model is ParkingSpace parkingSpace)
                    {
                        if (parkingSpace.ParkingGarage)
                        {
                            res = isActive ? Resource.Drawable.filter_parkzone_garage_active : Resource.Drawable.filter_parkzone_garage;
                        }
                        else
                        {
                            res = isActive ? Resource.Drawable.filter_parkzone_active : Resource.Drawable.filter_parkzone;
                        }
                    }
                    break;

                case GeoPointType.SOCKET:
                    res = isActive ? Resource.Drawable.filter_caravan_poll_active : Resource.Drawable.filter_caravan_poll;
                    break;
            }

            return res == 0 ? BitmapDescriptorFactory.DefaultMarker() : BitmapDescriptorFactory.FromResource(res);
        }

        /// <summary>
        /// Every cluster bubble gets the same grey, whatever its size p0.
        /// </summary>
        protected override int GetColor(int p0)
        {
            return Colors.SellalixGrey.ToAndroid();
        }
    }
}
