/*
 * Supplies the electric charging station layer of the map: resource titles, the MapStrom analytics
 * screen, no extra search fragment, and markers built from IMapsService charge points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Maps.Model;
using zennorex.Core;
using zennorex.Core.Resources;
using Xamarin.Forms;

namespace zennorex.Droid.Ui.OnTheRoad.Adapter
{
	public class EnergyMapAdapter : BaseMapAdapter
	{

		public override string Title => OnTheRoadResources.SubHeaderElectricStations;

		/// <summary>
		/// Loads every charge point whatever the box is and maps each to a cluster item; any
		/// exception returns null, not an empty list, so callers must handle null.
		/// </summary>
		public async override Task<List<Clustering.MapClusterItem>> GetMapMarkers(LatLngBounds box)
		{
			try
			{
				return (await DependencyService.Get<IMapsService>().GetChargePointsAsync()).Select(GetClusterItem).ToList();

			}
			catch (Exception)
			{
				return null;
			}
		}
		public override string SearchTitle
		{
			get
			{
				return OnTheRoadResources.SearchElectricStations;
			}
		}

		public override ExtraSearchFragment ExtraSearchFragment => null;

		public override ScreenName ScreenName => ScreenName.MapStrom;
	}
}
