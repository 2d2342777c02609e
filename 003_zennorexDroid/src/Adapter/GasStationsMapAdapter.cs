/*
 * Supplies the gas-station layer of the map. It loads the gas stations from the IMapsService
 * registered with DependencyService and turns each one into a cluster item through the base
 * class's GetClusterItem. It also gives the titles and the analytics screen name for this layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Maps.Model;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid.Clustering;
using Xamarin.Forms;

namespace zennorex.Droid.Adapter
{
    public class GasStationsMapAdapter : BaseMapAdapter
    {
        public override string Title => OnTheRoadResources.SubHeaderGasStations;

        public override async Task<List<MapClusterItem>> GetMapMarkers(LatLngBounds box)
        {
            try
            {
                var gasstations = await DependencyService.Get<IMapsService>().GetGasstationsAsync();
                return gasstations.Select(GetClusterItem).ToList();
            }
            catch (Exception)
            {
                // Any failure in the fetch or the conversion yields null instead of a list, so
                // callers must treat null as "no markers".
                return null;
            }
        }

        public override string SearchTitle => OnTheRoadResources.SearchGasStations;

        public override ExtraSearchFragment ExtraSearchFragment => null;

        public override ScreenName ScreenName => ScreenName.MapGas;
    }
}
