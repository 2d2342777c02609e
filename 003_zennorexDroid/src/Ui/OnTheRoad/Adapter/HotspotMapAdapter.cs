/*
 * Supplies the Wi-Fi hotspot layer of the map: resource titles, the MapHotspot analytics screen,
 * no extra search fragment, and markers built from IMapsService hotspots.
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

namespace zennorex.Droid.Ui.OnTheRoad.Adapter
{
	public class HotspotMapAdapter : BaseMapAdapter
	{
		public override string Title => OnTheRoadResources.SubHeaderHotspot;

		/// <summary>
		/// Loads every hotspot whatever the box is and maps each to a cluster item; any exception
		/// returns null, not an empty list, so callers must handle null.
		/// </summary>
		public override async Task<List<MapClusterItem>> GetMapMarkers(LatLngBounds box)
		{
			try
			{
				return (await DependencyService.Get<IMapsService>().GetHotspotsAsync()).Select(GetClusterItem).ToList();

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
				return OnTheRoadResources.SearchHotspot;
			}
		}
		public override ExtraSearchFragment ExtraSearchFragment => null;

		public override ScreenName ScreenName => ScreenName.MapHotspot;
	}
}
