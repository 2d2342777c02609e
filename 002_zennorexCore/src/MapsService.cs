/*
 * Serves map points to callers and is registered with the Xamarin.Forms dependency service. Stores
 * and gas stations are kept in memory: they are first filled from the local database, then
 * replaced from the remote service when its last-update value is larger than the one saved in
 * Settings. That remote check runs only when the last completed reload is more than 15 minutes
 * old. Hotspots and charge points are read from the database on each call and downloaded only when
 * their table is empty, while parking spaces are requested fresh for every map area. Every remote
 * call goes through RequestAsync, which picks the service method by point type.
 */
[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.MapsService))]

namespace zennorex.Core
{
	using Services.CDPServices.RestModel;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using zennorex.Core.Services.CDPServices;
	using Xamarin.Forms;

	public class MapsService : IMapsService
	{
		/// <summary>
		/// Minimum age of the last completed reload before the remote last-update values are
		/// queried again.
		/// </summary>
		private TimeSpan REMOTE_CHECK_TIMEOUT = new TimeSpan(0, 15, 0);
		private List<ServicePoint> stores;
		private List<Gasstation> gasstations;
		private List<ParkingSpace> parkingSpaces;
		private List<Hotspot> hotspots;
		private List<ChargePoint> chargePoints;
		/// <summary>
		/// MinValue makes the first call always run the remote check. Both fields advance only when
		/// a full reload completes, so while the remote value stays unchanged the check repeats on
		/// every call.
		/// </summary>
		private DateTime lastCheckStores = DateTime.MinValue;
		private DateTime lastCheckGasstations = DateTime.MinValue;
		/// <summary>
		/// Reloads in flight, shared between concurrent callers; each is reset to null once its
		/// reload finishes.
		/// </summary>
		private Task loadAllStoresTask;
		private Task loadAllGasstationsTask;

		#region IMapsService

		public async Task<List<Gasstation>> GetGasstationsAsync()
		{
			// The database is read only while the in-memory list is null, so later calls start
			// from the cached list.
			if (this.gasstations == null)
			{
				this.gasstations = await DependencyService.Get<IGeoPointDao>().GetAllGasstations();
			}

			// True when the last completed reload is older than 15 minutes; for example, a last
			// check at 10:00 and now 10:16 give 10:01 > 10:00.
			if (DateTime.Now.Subtract(this.REMOTE_CHECK_TIMEOUT) > this.lastCheckGasstations)
			{
				try
				{
					if (await this.ShouldReloadGasstationsAsync())
					{
						// Reuses a reload already in flight so concurrent callers await the same
						// download instead of clearing and refilling the list twice; a failed one is
						// started again.
						this.loadAllGasstationsTask = this.loadAllGasstationsTask == null || this.loadAllGasstationsTask.IsCompleted ? this.LoadAllGasstations() : this.loadAllGasstationsTask;
						await this.loadAllGasstationsTask;
					}
				}
				catch (Exception)
				{
					// A failed remote check or reload is ignored while cached stations exist; the
					// caller gets an exception only when there is nothing to show.
					if (this.gasstations == null || this.gasstations.Count == 0)
					{
						throw new Exception();
					}
				}
			}
			return this.gasstations;
		}
		public async Task<List<ServicePoint>> GetStoresAsync(bool includeServicePoints, bool includeReseller, bool includeWaermePlus)
		{
			if (this.stores == null)
			{
				// Load all from local DB
				this.stores = await DependencyService.Get<IGeoPointDao>().GetAllStores();
			}

			if (DateTime.Now.Subtract(this.REMOTE_CHECK_TIMEOUT) > this.lastCheckStores)
			{
				try
				{
					// A newer value for either stores or resellers reloads both groups, because
					// LoadAllStores clears the whole list. The reseller check is skipped when the
					// stores check already returns true.
					if (await this.ShouldReloadStoresAsync() || await this.ShouldReloadResellersAsync())
					{
						// Same reuse rule as for gas stations: a running reload is awaited, while
						// a completed or faulted one is replaced by a new start.
						this.loadAllStoresTask = this.loadAllStoresTask == null || this.loadAllStoresTask.IsCompleted ? this.LoadAllStores() : this.loadAllStoresTask;
						await this.loadAllStoresTask;
					}
				}
				catch (Exception)
				{
					if (this.stores == null || this.stores.Count == 0)
					{
						throw new Exception();
					}
				}
			}
			// Each flag adds exactly one type, so all flags false gives an empty list.
			// RESELLER_WAERME_PLUS points appear only with includeWaermePlus, not with
			// includeReseller.
			return this.stores.Where(p =>
		   ((includeServicePoints && p.Type == GeoPointType.SERVICE_POINT) ||
							  (includeReseller && p.Type == GeoPointType.RESELLER) ||
							   (includeWaermePlus && p.Type == GeoPointType.RESELLER_WAERME_PLUS))).ToList();
		}

		/// <summary>
		/// Empties the database table and the shared list before downloading, so callers see no
		/// stores until the reload finishes. Both groups are then downloaded and inserted
		/// concurrently, and each is appended to the same list when it finishes.
		/// </summary>
		private async Task LoadAllStores()
		{
			await DependencyService.Get<IGeoPointDao>().DeleteAllServicePoints();
			if (this.stores == null) this.stores = new List<ServicePoint>();
			this.stores.Clear();
			Task serviceTask = this.LoadServicePointsAsync();
			Task resellerTask = this.LoadResellersAsync();
			// The last-update values are fetched again here, in parallel with the downloads, so
			// they can be saved once everything succeeds.
			Task<long> storeUpdateTask = this.LoadLastStoresUpdateAsync();
			Task<long> resellerUpdateTask = this.LoadLastResellersUpdateAsync();

			// Timestamps are saved only after every download and insert succeeded, so a failed
			// reload is retried on the next check. lastCheckStores is also left unchanged on
			// failure, and the failed task is not reused.
			await Task.WhenAll(serviceTask, resellerTask, storeUpdateTask, resellerUpdateTask);
			Settings.StoresLastUpdateTimestamp = storeUpdateTask.Result;
			Settings.ResellersLastUpdateTimestamp = resellerUpdateTask.Result;
			this.lastCheckStores = DateTime.Now;
			this.loadAllStoresTask = null;
		}

		private async Task LoadAllGasstations()
		{
			// LoadGasstationsAsync assigns a fresh list instead of filling the cleared one, so
			// this Clear only empties the list object held before the reload.
			await DependencyService.Get<IGeoPointDao>().DeleteAllGasstations();
			if (this.gasstations == null) this.gasstations = new List<Gasstation>();
			this.gasstations.Clear();
			Task gasTask = this.LoadGasstationsAsync();
			Task<long> gasstationUpdateTask = this.LoadLastGasstationsUpdateAsync();

			await Task.WhenAll(gasTask, gasstationUpdateTask);
			Settings.GasstationsLastUpdateTimestamp = gasstationUpdateTask.Result;
			this.lastCheckGasstations = DateTime.Now;
			this.loadAllGasstationsTask = null;
		}

		private async Task LoadGasstationsAsync()
		{
			GasstationResponse stationResponse = await this.RequestAsync<GasstationResponse>(GeoPointType.GAS_STATION);
			// Replaces the field with the converted stations before inserting them into the
			// database.
			this.gasstations = stationResponse.gasstations.Select(station => Gasstation.FromPlace(station)).ToList();
			await DependencyService.Get<IGeoPointDao>().InsertGasstations(this.gasstations);
		}

		private async Task LoadServicePointsAsync()
		{
			StoreResponse storeResponse = await this.RequestAsync<StoreResponse>(GeoPointType.SERVICE_POINT);
			// Each group is inserted before it is added to the in-memory list, so a failed insert
			// keeps that group out of the list and makes the whole reload fail.
			var storesToInsert = storeResponse.stores.Select(store => ServicePoint.FromPlace(store, GeoPointType.SERVICE_POINT)).ToList();
			await DependencyService.Get<IGeoPointDao>().InsertServicePoints(storesToInsert);
			this.stores.AddRange(storesToInsert);
		}
		private async Task LoadResellersAsync()
		{
			StoreResponse storeResponse = await this.RequestAsync<StoreResponse>(GeoPointType.RESELLER);
			var storesToInsert = storeResponse.stores.Select(store => ServicePoint.FromPlace(store, GeoPointType.RESELLER)).ToList();
			await DependencyService.Get<IGeoPointDao>().InsertServicePoints(storesToInsert);
			this.stores.AddRange(storesToInsert);
		}
		/// <summary>
		/// Reads the remote last-update value as a long; text that does not parse yields 0.
		/// </summary>
		private async Task<long> LoadLastStoresUpdateAsync()
		{
			LastUpdateResponse result = await DependencyService.Get<ICDPService>().GetLastUpdateDateStoresAsync();
			long timestamp = 0;
			long.TryParse(result.rawPropertyValue, out timestamp);
			return timestamp;
		}
		private async Task<long> LoadLastResellersUpdateAsync()
		{
			LastUpdateResponse result = await DependencyService.Get<ICDPService>().GetLastUpdateDateResellerAsync();
			long timestamp = 0;
			long.TryParse(result.rawPropertyValue, out timestamp);
			return timestamp;
		}
		private async Task<long> LoadLastGasstationsUpdateAsync()
		{
			LastUpdateResponse result = await DependencyService.Get<ICDPService>().GetLastUpdateDateGasstationsAsync();
			long timestamp = 0;
			long.TryParse(result.rawPropertyValue, out timestamp);
			return timestamp;
		}

		public async Task<List<Hotspot>> GetHotspotsAsync()
		{
			// Reads the database on every call. A remote download happens only when the table is
			// empty, and the result is stored, so later calls are served from the database with no
			// remote refresh.
			this.hotspots = await DependencyService.Get<IGeoPointDao>().GetAllHotspots();

			if (this.hotspots.Count == 0)
			{
				await this.LoadHotspotsAsync();
			}

			return this.hotspots;
		}

		private async Task LoadHotspotsAsync()
		{
			HotspotResponse hotspotResponse = await this.RequestAsync<HotspotResponse>(GeoPointType.HOTSPOT);

			this.hotspots = hotspotResponse.hotspots.Select(hotspot => Hotspot.FromRestModel(hotspot)).ToList();
			await DependencyService.Get<IGeoPointDao>().InsertHotspots(this.hotspots);
		}

		public async Task<List<ChargePoint>> GetChargePointsAsync()
		{
			// Same pattern as hotspots: the database is read first, and a remote download happens
			// only while the table is empty.
			this.chargePoints = await DependencyService.Get<IGeoPointDao>().GetAllChargePoints();

			if (this.chargePoints.Count == 0)
			{
				await this.LoadChargePointsAsync();
			}

			return this.chargePoints;
		}

		private async Task LoadChargePointsAsync()
		{
			ChargePointsResponse chargePointResponse = await this.RequestAsync<ChargePointsResponse>(GeoPointType.CHARGE_POINT);

			this.chargePoints = chargePointResponse.chargePoints.Select(chargePoint => ChargePoint.FromRestModel(chargePoint)).ToList();
			await DependencyService.Get<IGeoPointDao>().InsertChargePoints(this.chargePoints);
		}

		public async Task<List<ParkingSpace>> GetParkingSpacesAsync(double swlat, double swlng, double nelat, double nelng, bool includeParkingLots = true, bool includeParkingGarages = true)
		{
			// Nothing is cached: every call makes a remote request for the given box, and
			// LoadParkingSpacesAsync replaces this field.
			parkingSpaces = new List<ParkingSpace>();

			// get all ParkingSpaces for the view area:
			await this.LoadParkingSpacesAsync(swlat, swlng, nelat, nelng);

			// ParkingGarage true counts as a garage and false as a lot; with both flags false the
			// result is empty.
			return parkingSpaces.Where(p => (includeParkingGarages && p.ParkingGarage) ||
																				 (includeParkingLots && !p.ParkingGarage)).ToList();
		}

		private async Task LoadParkingSpacesAsync(double swlat, double swlng, double nelat, double nelng)
		{
			ParkingSpaceResponse spacesResponse = await this.RequestAsync<ParkingSpaceResponse>(GeoPointType.PARKING_SPACE, swlat, swlng, nelat, nelng);

			this.parkingSpaces = spacesResponse.result.spaces.Select(space => ParkingSpace.FromRestModel(space)).ToList();
		}

		private async Task<bool> ShouldReloadStoresAsync()
		{
			long current = await this.LoadLastStoresUpdateAsync();
			return current > Settings.StoresLastUpdateTimestamp;
		}
		private async Task<bool> ShouldReloadResellersAsync()
		{
			long current = await this.LoadLastResellersUpdateAsync();
			return current > Settings.ResellersLastUpdateTimestamp;
		}
		private async Task<bool> ShouldReloadGasstationsAsync()
		{
			long current = await this.LoadLastGasstationsUpdateAsync();
			return current > Settings.GasstationsLastUpdateTimestamp;
		}

		/// <summary>
		/// The box parameters are passed on only for PARKING_SPACE; the other types ignore them. A
		/// type without a case returns default(T), which is null for the reference response types.
		/// Each cast expects the service call to return an object of type T.
		/// </summary>
		private async Task<T> RequestAsync<T>(GeoPointType type, double swlat = 0, double swlng = 0, double nelat = 0, double nelng = 0)
		{
			switch (type)
			{
				case GeoPointType.SERVICE_POINT: return (T)Convert.ChangeType(await DependencyService.Get<ICDPService>().GetStoresAsync(), typeof(T));
				case GeoPointType.RESELLER: return (T)Convert.ChangeType(await DependencyService.Get<ICDPService>().GetResellerAsync(), typeof(T));
				case GeoPointType.GAS_STATION: return (T)Convert.ChangeType(await DependencyService.Get<ICDPService>().GetGasstationsAsync(), typeof(T));
				case GeoPointType.HOTSPOT: return (T)Convert.ChangeType(await DependencyService.Get<ICDPService>().GetHotspotsAsync(), typeof(T));
				case GeoPointType.CHARGE_POINT: return (T)Convert.ChangeType(await DependencyService.Get<ICDPService>().GetChargePointsAsync(), typeof(T));
				case GeoPointType.PARKING_SPACE: return (T)Convert.ChangeType(await DependencyService.Get<ICDPService>().GetParkingSpacesAsync(swlat, swlng, nelat, nelng), typeof(T));
			}
			return default(T);
		}

		public bool CanGetParkingSpaces(double swlat, double swlon, double nelat, double nelng)
		{
			// The south edge runs along swlat from the west to the east longitude, and the east
			// edge runs along nelng from north to south. Their product approximates the box area
			// in square kilometres.
			double southEdgeKm = this.CalculateDistance(swlat, swlon, swlat, nelng);
			double eastEdgeKm = this.CalculateDistance(nelat, nelng, swlat, nelng);

			// Simple area calculation (without looking at earth's curvature) but good enough for our purpose:
			double area = southEdgeKm * eastEdgeKm;

			// Example at the equator: a box of 0.08 by 0.08 degrees gives about 8.9 km per edge
			// and 79 km², which is allowed. A box of 0.09 by 0.09 degrees gives about 10.01 km per
			// edge and 100.1 km², which is refused.
			return area <= 100; // i.e., 10 x 10 km
		}

		#endregion

		/// <summary>
		/// Haversine great-circle distance in kilometres on a sphere of radius 6371 km; inputs in
		/// degrees are converted to radians first. Example: (0,0) to (1,0) gives nC = π/180 ≈
		/// 0.01745, about 111.2 km.
		/// </summary>
		private double CalculateDistance(double nLat1, double nLon1, double nLat2, double nLon2)
		{
			double nRadius = 6371;

			// Formel    
			double nDLat = (nLat2 - nLat1) * (Math.PI / 180);
			double nDLon = (nLon2 - nLon1) * (Math.PI / 180);
			nLat1 = nLat1 * (Math.PI / 180);
			nLat2 = nLat2 * (Math.PI / 180);


			double nA = Math.Pow(Math.Sin(nDLat / 2), 2) + Math.Cos(nLat1) * Math.Cos(nLat2) * Math.Pow(Math.Sin(nDLon / 2), 2);

			// atan2 of the two square roots gives the central angle and stays defined when nA is
			// 0, so identical points give 0 km.
			double nC = 2 * Math.Atan2(Math.Sqrt(nA), Math.Sqrt(1 - nA));

			double nD = nRadius * nC;
			return nD; // Entfernung in km

		}
	}
}
