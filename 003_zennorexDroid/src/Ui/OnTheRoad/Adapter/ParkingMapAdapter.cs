/*
 * Supplies the parking layer of the map, fetching parking spaces only inside the visible bounds
 * and filtered by two flags, garage and lot, which SetFilter replaces together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Maps.Model;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid.Adapter;
using Xamarin.Forms;

namespace zennorex.Droid.Ui.OnTheRoad.Adapter
{
	public class ParkingMapAdapter : BaseMapAdapter
	{

		public override string Title => OnTheRoadResources.SubHeaderParkingSpaces;

		public ParkingMapAdapter()
		{
		}

		/// <summary>
		/// Both flags start true, so garages and lots both show until SetFilter changes them.
		/// </summary>
		public bool ParkingGarage { get; set; } = true;
		public bool ParkingLot { get; set; } = true;

		public async override Task<List<Clustering.MapClusterItem>> GetMapMarkers(LatLngBounds box)
		{
			try
			{
				// Passes the box as southwest then northeast latitude and longitude, followed by
				// ParkingLot before ParkingGarage; any exception yields null instead of a list.
				return (await DependencyService.Get<IMapsService>().GetParkingSpacesAsync(box.Southwest.Latitude, box.Southwest.Longitude, box.Northeast.Latitude, box.Northeast.Longitude, ParkingLot, ParkingGarage)).Select(GetClusterItem).ToList();
			}
			catch (Exception)
			{
				return null;
			}
		}

		public override string SearchTitle => OnTheRoadResources.SearchParkingSpaces;

		/// <summary>
		/// Each read builds a new ParkingExtraSearchFragment that receives this adapter.
		/// </summary>
		public override ExtraSearchFragment ExtraSearchFragment => new ParkingExtraSearchFragment(this);

		public void SetFilter(bool parkingGarage, bool parkingLot)
		{
			ParkingGarage = parkingGarage;
			ParkingLot = parkingLot;
		}
		public override ScreenName ScreenName => ScreenName.MapParkplaetze;
	}
}
