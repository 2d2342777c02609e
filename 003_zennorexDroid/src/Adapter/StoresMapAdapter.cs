/*
 * A map adapter for store locations: it holds three filter flags and builds the marker list from
 * the maps service using those flags. The extra-search fragment it creates reads and writes these
 * flags. Changing them does not reload anything by itself; the new values take effect on the next
 * GetMapMarkers call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Maps.Model;
using Com.Google.Maps.Android.Clustering.Algo;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid.Clustering;
using Xamarin.Forms;

namespace zennorex.Droid.Adapter
{
    public class StoresMapAdapter : BaseMapAdapter
    {
        /// <summary>
        /// All three filters default to true, so the first load asks for every store category.
        /// </summary>
        public bool ServicePoints { get; set; } = true;

        public bool Partner { get; set; } = true;

        public bool HeatPlus { get; set; } = true;

        public override string Title => OnTheRoadResources.SubHeaderSELLALIXLocal;

        /// <summary>
        /// The visible-region box is not passed on. The request depends only on the three flags,
        /// and each result is turned into a cluster item through GetClusterItem. Any exception
        /// during the fetch or the conversion makes this return null instead of a list, so callers
        /// must handle null.
        /// </summary>
        public override async Task<List<MapClusterItem>> GetMapMarkers(LatLngBounds box)
        {
            try
            {
                var markers = await (DependencyService.Get<IMapsService>().GetStoresAsync(ServicePoints, Partner,
                    HeatPlus));

                return markers.Select(GetClusterItem).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public override string SearchTitle => OnTheRoadResources.SearchSELLALIXLocal;

        /// <summary>
        /// A new fragment is built on every access. Each one reads the adapter's current flags when
        /// its view is created.
        /// </summary>
        public override ExtraSearchFragment ExtraSearchFragment => new StoreExtraSearchFragment(this);

        public void SetFilter(bool servicePoints, bool partner, bool heatPlus)
        {
            ServicePoints = servicePoints;
            Partner = partner;
            HeatPlus = heatPlus;
        }

        public override ScreenName ScreenName => ScreenName.MapSELLALIXVorOrt;
    }
}
