/*
 * Hosts a Google MapView that shows clustered points of interest for the map adapter chosen in the
 * bottom bar (stores, hotspots, energy, gas or parking). OnCreate registers the adapters and
 * OnCreateFragmentView starts loading the map in the background. OnMapReady wires the
 * ClusterManager and the listeners and loads markers, and OnMapLoaded then places the camera and
 * runs the location permission and region flow. RefreshUI is the single loading path: it clears
 * the map and asks the current adapter for markers inside the visible bounds. Parking is handled
 * apart: it loads only when CanShowParking accepts the visible area, and otherwise a zoom hint is
 * shown.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidHUD;
using Com.Google.Maps.Android.Clustering;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Services.RegionService;
using zennorex.Core.Services.RegionService.Model;
using zennorex.Core.Theme;
using zennorex.Droid.Adapter;
using zennorex.Droid.Clustering;
using zennorex.Droid.Ui.OnTheRoad.Adapter;
using static Android.Gms.Maps.GoogleMap;
using DependencyService = Xamarin.Forms.DependencyService;
using Exception = System.Exception;

namespace zennorex.Droid
{
    public class OnTheRoadFragment : BaseFragment,
        IOnMapReadyCallback,
        IOnMapLoadedCallback,
        BottomNavigationView.IOnNavigationItemSelectedListener,
        ClusterManager.IOnClusterClickListener,
        ClusterManager.IOnClusterItemClickListener,
        GoogleMap.IOnMapClickListener,
        GoogleMap.IOnCameraIdleListener
    {
        /// <summary>
        /// Both location permissions are requested together, while GetLocationPermissionAsync
        /// checks only fine location.
        /// </summary>
        private readonly string[] PermissionsLocation = {
            Manifest.Permission.AccessCoarseLocation,
            Manifest.Permission.AccessFineLocation
        };
        /// <summary>
        /// This request code is matched in OnRequestPermissionsResult.
        /// </summary>
        private const int RequestLocationId = 4734;
        /// <summary>
        /// Bundle key for the selected adapter id. It is written in OnSaveInstanceState and read in
        /// OnActivityCreated.
        /// </summary>
        public const string ICI_CURRENT_ITEM = "current_map_item";
        /// <summary>
        /// True only on a fresh start. After a restore the camera is not reset to the default
        /// bounds.
        /// </summary>
        private bool isInitialStart = true;
        Android.Views.View root;
        StyleTextView headline;
        MapView mapView;
        Android.Views.View progress;
        private GoogleMap map;
        /// <summary>
        /// Default area framed by the camera on the first start.
        /// </summary>
        public static LatLngBounds GERMANY = new LatLngBounds(new LatLng(46.235626, 5.544105), new LatLng(55.025624, 15.574888));
        private ClusterManager clusterManager;
        private CustomIconRenderer renderer;
        private StyleButton reloadButton;
        private StyleTextView tooBigArea;
        private IAnalyticsService analyticsService;
        private IMapAdapterService mapAdapterService;
        public override ScreenName ScreenName => ScreenName.Maps;

        public override Android.Views.View OnCreateFragmentView(LayoutInflater inflater,
            ViewGroup container, Bundle savedInstanceState)
        {
            root = inflater.Inflate(Resource.Layout.frag_on_the_road, container, false);

            headline = root.FindViewById<StyleTextView>(Resource.Id.toolbar_text);
            headline.ApplyStyle(Theme.Common.HeadlineText);
            mapView = root.FindViewById<MapView>(Resource.Id.map_view);
            progress = root.FindViewById(Resource.Id.progress_overlay);
            reloadButton = root.FindViewById<StyleButton>(Resource.Id.reload_button);
            reloadButton.Configure(OnTheRoadResources.MapPoiReload, Theme.Button.Border);
            // Converts 10dp to pixels for the screen density, e.g. 20 px at a density of 2.0.
            int px = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 10,
                Resources.DisplayMetrics);
            reloadButton.SetPadding(px, px, px, px);
            reloadButton.Click += ReloadButtonOnClick;
            tooBigArea = root.FindViewById<StyleTextView>(Resource.Id.search_too_big);
            tooBigArea.Configure(OnTheRoadResources.ZoomTooFarAway, Theme.Common.PrimaryText);

            // The map arrives later in OnMapReady. Until then map and clusterManager stay null,
            // which RefreshUI and CanShowParking check for.
            mapView.GetMapAsync(this);

            return root;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            analyticsService = DependencyService.Get<IAnalyticsService>();
            mapAdapterService = DependencyService.Get<IMapAdapterService>();
            // Adapters are keyed by the bottom bar's menu item ids, so OnNavigationItemSelected
            // can pass item.ItemId straight to SetCurrentAdapter.
            mapAdapterService.AddMapAdapter(Resource.Id.stores, new StoresMapAdapter());
            mapAdapterService.AddMapAdapter(Resource.Id.hotspots, new HotspotMapAdapter());
            mapAdapterService.AddMapAdapter(Resource.Id.energy, new EnergyMapAdapter());
            mapAdapterService.AddMapAdapter(Resource.Id.gas, new GasStationsMapAdapter());
            mapAdapterService.AddMapAdapter(Resource.Id.parking, new ParkingMapAdapter());
            SetHasOptionsMenu(true);
            isInitialStart = savedInstanceState == null;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // The MapView gets OnCreate with the saved state first; the lifecycle overrides below
            // forward each later step to it.
            mapView.OnCreate(savedInstanceState);
            // GetInt with a default of -1 tells a missing key apart from a stored id. Without a
            // saved id, a bottom bar item is selected instead: the deep-link tab from Arguments,
            // or stores by default.
            if (savedInstanceState != null && savedInstanceState.GetInt(ICI_CURRENT_ITEM, -1) > -1)
            {
                mapAdapterService.SetCurrentAdapter(savedInstanceState.GetInt(ICI_CURRENT_ITEM));
            }
            else if (Arguments != null && Arguments.ContainsKey(BaseActivity.TAB_DEEPLINK))
            {
                ((BaseActivity)Activity).SelectBottombarItem(Arguments.GetInt(BaseActivity.TAB_DEEPLINK));
            }
            else
            {
                ((BaseActivity)Activity).SelectBottombarItem(Resource.Id.stores);
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            mapView.OnStart();
        }

        public override void OnResume()
        {
            base.OnResume();
            mapView.OnResume();
        }

        public override void OnPause()
        {
            // Pause, stop, destroy and low memory reach the MapView before the base call, the
            // reverse of the start and resume order.
            mapView.OnPause();
            base.OnPause();
        }

        public override void OnStop()
        {
            mapView.OnStop();
            base.OnStop();
        }

        public override void OnDestroy()
        {
            mapView.OnDestroy();
            base.OnDestroy();
        }

        public override void OnLowMemory()
        {
            mapView.OnLowMemory();
            base.OnLowMemory();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            mapView.OnSaveInstanceState(outState);
            // Saving the adapter id lets a recreated fragment return to the same adapter.
            outState.PutInt(ICI_CURRENT_ITEM, mapAdapterService.CurrentAdapterId);
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            map = googleMap;
            clusterManager = new ClusterManager(Activity, map);
            renderer = new CustomIconRenderer(Activity, map, clusterManager);
            clusterManager.Renderer = renderer;
            clusterManager.SetOnClusterClickListener(this);
            clusterManager.SetOnClusterItemClickListener(this);
            // Marker taps go through clusterManager, which calls OnClusterClick or
            // OnClusterItemClick on this fragment.
            map.SetOnMarkerClickListener(clusterManager);
            map.SetOnMapClickListener(this);
            map.SetOnCameraIdleListener(this);
            // Offsets the map's controls and camera centre by 50 px from the top edge.
            map.SetPadding(0, 50, 0, 0);
            map.SetOnMapLoadedCallback(this);

            // The first marker load runs as soon as the map object exists, before OnMapLoaded.
            RefreshUI();
        }

        public void OnMapLoaded()
        {
            // Only a fresh start frames the default bounds, with 20 px padding; the location flow
            // that follows may move the camera again.
            if (isInitialStart)
            {
                map.AnimateCamera(CameraUpdateFactory.NewLatLngBounds(GERMANY, 20));
            }
            // Not awaited, so the flow goes on after OnMapLoaded returns.
            TryGetLocationAsync();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // 111 is the id matched in OnOptionsItemSelected.
            menu.Add(0, 111, 0, OnTheRoadResources.Search)
                .SetIcon(Resource.Drawable.ic_search_black_24dp)
                .SetShowAsAction(ShowAsAction.Always);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == 111)
            {
                OpenSearch();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        

        private async Task TryGetLocationAsync()
        {
            // Below Android 6.0 permissions are granted at install time, so location is used
            // directly without a runtime request.
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                ActivateMyLocation();
                await StartRegionFlow(true);
                return;
            }

            await GetLocationPermissionAsync();
        }

        private async Task GetLocationPermissionAsync()
        {
            //Check to see if any permission in our group is available. If one, then all are
            if (ContextCompat.CheckSelfPermission(Activity, Manifest.Permission.AccessFineLocation) == Permission.Granted)
            {
                ActivateMyLocation();
                await StartRegionFlow(true);
                return;
            }

            // If Android suggests a rationale after an earlier denial, no new request is made and
            // the flow goes on without GPS.
            if (ShouldShowRequestPermissionRationale(Manifest.Permission.AccessFineLocation))
            {
                await StartRegionFlow(false);
                return;
            }

            //Finally request permissions with the list of permissions and Id
            RequestPermissions(PermissionsLocation, RequestLocationId);
        }

        public override async void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
			if (requestCode == RequestLocationId)
			{
				// Only the first result is checked, which is the coarse location entry of
				// PermissionsLocation. An empty array, as from a cancelled request, counts as
				// denied.
				if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                {
					analyticsService.SendButtonEvent(ButtonName.GeolocationErlaubt,
					    ScreenName.NeedsLocationPermission);
					ActivateMyLocation();
					await StartRegionFlow(true);
                }
                else
                {
	                analyticsService.SendButtonEvent(ButtonName.GeolocationVerweigert,
		                ScreenName.NeedsLocationPermission);
					await StartRegionFlow(false);
				}
			}
        }

        private void ActivateMyLocation()
        {
            // Reached only after a grant, or on devices below Android 6.0.
            map.MyLocationEnabled = true;
        }

        /// <summary>
        /// With GPS allowed, one position fix is tried; a fix zooms to it at level 15, and
        /// otherwise a chosen region is framed. If no region is chosen yet, a fix is turned into a
        /// postal code that sets the region, while no fix shows the region alert. Without GPS, the
        /// stored region is framed or the alert is shown.
        /// </summary>
        private async Task StartRegionFlow(bool gpsAllowed)
        {
            if (gpsAllowed)
            {
                try
                {
                    var locator = Plugin.Geolocator.CrossGeolocator.Current;
                    // Accuracy is given in metres; the timeout passed below is 5000 ms.
                    locator.DesiredAccuracy = 1000;
                    Plugin.Geolocator.Abstractions.Position position = null;
                    // A timeout or a geolocation error leaves position null instead of ending the
                    // flow, so the fallbacks below still run.
                    try
                    {
                        position = await locator.GetPositionAsync(5000);
                    }
                    catch (TaskCanceledException)
                    {
                    }
                    catch (Plugin.Geolocator.Abstractions.GeolocationException)
                    {
                    }

                    if (position != null)
                    {
                        map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(position.Latitude, position.Longitude), 15));
                    }
                    else if (Core.Settings.RegionSelected)
                    {
                        ZoomToRegion();
                    }

                    if (!Core.Settings.RegionSelected)
                    {
                        if (position != null)
                        {
                            // Asks for at most one address. An empty result leaves the region
                            // unset and shows no alert.
                            var addressList = await new Geocoder(Activity).GetFromLocationAsync(position.Latitude, position.Longitude, 1);
                            if (addressList.Any())
                            {
                                var plz = addressList.First().PostalCode;
                                await DependencyService.Get<IRegionService>().SetRegionForZipAsync(plz);
                            }
                        }
                        else
                        {
                            ShowRegionAlert();
                        }
                    }
                }
                catch (Java.Lang.Exception)
                {
                    if (!Core.Settings.RegionSelected)
                    {
                        ShowRegionAlert();
                    }
                }
            }
            else if (Core.Settings.RegionSelected)
            {
                ZoomToRegion();
            }
            else
            {
                ShowRegionAlert();
            }
        }

        /// <summary>
        /// Frames the stored region's corner coordinates with 10 px padding. It returns void, so
        /// callers cannot await the camera move.
        /// </summary>
        private async void ZoomToRegion()
        {
            Region region = await DependencyService.Get<IRegionService>().GetSelectedRegionAsync();
            map.AnimateCamera(CameraUpdateFactory.NewLatLngBounds(
                new LatLngBounds(new LatLng(region.LatStart, region.LngStart), new LatLng(region.LatEnd, region.LngEnd)
                    ), 10));
        }

        private void ShowRegionAlert()
        {
            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(Activity);
            alert.SetTitle(StringResources.Note)
                .SetMessage(OnTheRoadResources.RegionAlertBody)
                .SetNegativeButton(OnTheRoadResources.NotNow, (sender, args) =>
                {
                    // Declining marks the region as chosen, so later runs of the flow never reach
                    // the alert again, and then reloads the markers.
                    Core.Settings.RegionSelected = true;
                    RefreshUI();
                })
                .SetPositiveButton(OnTheRoadResources.RegionAlertSettings, (sender, args) =>
                {
                    // Opens settings without waiting for a result; the region flag stays unset
                    // here.
                    Activity.StartActivity(typeof(SettingsActivity));
                });
            alert.Show();
        }

        #region Actions

        public bool OnNavigationItemSelected(IMenuItem item)
        {
            // The new adapter is set first, so OnCameraIdle updates the parking controls and
            // RefreshUI loads markers for the new adapter.
            mapAdapterService.SetCurrentAdapter(item.ItemId);
            analyticsService.SendButtonEvent(ButtonName.Karte,
                mapAdapterService.CurrentAdapter?.ScreenName ?? Core.ScreenName.None);
            OnCameraIdle();
            RefreshUI();
            return true;
        }

        protected void OpenSearch()
        {
            analyticsService.SendButtonEvent(ButtonName.Adresssuche,
                mapAdapterService.CurrentAdapter?.ScreenName ?? Core.ScreenName.None);
            Intent intent = new Intent(Activity, typeof(FilterSearchSheet));
            // 4711 is the request code matched in OnActivityResult.
            StartActivityForResult(intent, 4711);
        }

        public override async void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (requestCode == 4711)
            {
                // Only a confirmed search moves the camera. Any other result still refreshes.
                if (resultCode == Result.Ok)
                {
                    // The sheet returns the search area as southwest and northeast corner extras;
                    // any missing extra reads as 0.
                    LatLngBounds latLngBounds = new LatLngBounds(
                        new LatLng(data.GetDoubleExtra("swlat",0), data.GetDoubleExtra("swlng",0)),
                        new LatLng(data.GetDoubleExtra("nelat",0),data.GetDoubleExtra("nelng",0))
                    );
                    map.AnimateCamera(CameraUpdateFactory.NewLatLngBounds(latLngBounds,0));
                    if (mapAdapterService.CurrentAdapterId == Resource.Id.parking)
                    {
                        // Parking waits 1.5 s so the camera animation has moved before RefreshUI
                        // reads the visible bounds for CanShowParking and the marker query. Other
                        // adapters reload at once with whatever bounds are current.
                        await Task.Delay(1500);
                    }
                }
                RefreshUI();
            }
        }

        #endregion

        #region Cluster

        /// <summary>
        /// Shows a blocking loading indicator, hides the reload button and sets the headline. It
        /// stops and dismisses the indicator when the map is not ready, no adapter is chosen, or
        /// parking is chosen over an area CanShowParking rejects. Otherwise it clears the old
        /// markers, awaits the adapter's markers for the visible bounds and clusters them; a null
        /// result shows a load-failure alert instead.
        /// </summary>
        protected async void RefreshUI()
        {
            AndHUD.Shared.Show(Activity, MoveResources.LoadingIndicator, -1, MaskType.Black);
            reloadButton.Visibility = ViewStates.Gone;
            headline.Text = mapAdapterService.CurrentAdapter?.Title ?? "";
            if (map == null || clusterManager == null)
            {
                AndHUD.Shared.Dismiss();
                return;
            };
            // Old markers are cleared before the adapter checks, so choosing no adapter or a
            // parking area that is too large leaves an empty map.
            clusterManager.ClearItems();
            map.Clear();
            if (mapAdapterService.CurrentAdapter == null)
            {
                AndHUD.Shared.Dismiss();
                return;
            }

            if (mapAdapterService.CurrentAdapterId == Resource.Id.parking && !CanShowParking())
            {
                AndHUD.Shared.Dismiss();
                return;
            }
                
            // The adapter is captured before the await. If the user switches tabs during the load,
            // the old result is dropped instead of drawn.
            var adapter = mapAdapterService.CurrentAdapter;
            List<MapClusterItem> markers = null;
            if(mapAdapterService.CurrentAdapter != null)
                markers = await mapAdapterService.CurrentAdapter.GetMapMarkers(map.Projection.VisibleRegion.LatLngBounds);
            if(adapter != mapAdapterService.CurrentAdapter)
            {
                AndHUD.Shared.Dismiss();
                return;
            }
            if (markers != null)
            {
                clusterManager?.AddItems(markers);
                clusterManager?.Cluster();
                // An empty parking result reuses the tooBigArea label with error styling to say
                // that nothing was found.
                if (mapAdapterService.CurrentAdapterId == Resource.Id.parking && markers.Count == 0)
                {
                    tooBigArea.Configure(OnTheRoadResources.NoParkingResults, Theme.Common.ErrorMessage);
                    tooBigArea.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                AndHUD.Shared.Dismiss();
                AlertSheet.ShowAlertSheet(Activity, OnTheRoadResources.LoadDidFailHeader,
                    OnTheRoadResources.LoadDidFailBody);
                return;
            }
            AndHUD.Shared.Dismiss();
        }

        public bool OnClusterClick(ICluster cluster)
        {
            // Clusters of more than 5 items are zoomed into, and 5 or fewer open the bottom sheet
            // with all their items: 6 items zoom, 5 items list.
            if (cluster.Size > 5)
            {
                LatLngBounds.Builder builder = LatLngBounds.InvokeBuilder();
                foreach (MapClusterItem item in cluster.Items)
                {
                    builder.Include(item.Position);
                }
                LatLngBounds latLngBounds = builder.Build();
                try
                {
                    // The zoom uses 100 px padding around the items. Any exception from the camera
                    // move is ignored, so the camera stays where it is.
                    map.AnimateCamera(CameraUpdateFactory.NewLatLngBounds(latLngBounds,100));
                }
                catch
                {
                }
            }
            else
            {
                List<GeoPointViewModel> clusterModel = new List<GeoPointViewModel>();
                foreach (MapClusterItem item in cluster.Items)
                {
                    clusterModel.Add(item.Model);
                }
                ((OnTheRoadActivity)Activity).ShowBottomSheet(clusterModel);
            }
            // Returning true consumes the tap, so the map's default marker behaviour does not run.
            return true;
        }

        public bool OnClusterItemClick(Java.Lang.Object p0)
        {
            // The previous highlight is cleared first, so at most one marker is selected at a
            // time.
            renderer.DeselectMarker();
            var item = p0 as MapClusterItem;
            if (item != null)
            {
                renderer.SelectMarker(item);
            }
             
            analyticsService.SendButtonEvent(ButtonName.Pin, item.Model.ScreenName);
            ((OnTheRoadActivity)Activity).ShowBottomSheet(new List<GeoPointViewModel>{item.Model});
            return true;
        }

        public void OnMapClick(LatLng point)
        {
            // A tap on empty map clears the highlight and closes the bottom sheet.
            renderer.DeselectMarker();
            ((OnTheRoadActivity)Activity).HideBottomSheet();
        }

        public void OnCameraIdle()
        {
            // Called by the map when the camera stops and from OnNavigationItemSelected. The
            // ClusterManager re-clusters for the new zoom, but markers are never reloaded here.
            clusterManager?.OnCameraIdle();
            if (mapAdapterService.CurrentAdapterId == Resource.Id.parking)
            {
                // For parking, the reload button and the zoom hint are shown one at a time, never
                // both. Setting the label text again restores the zoom hint in case RefreshUI
                // replaced it with the no-results message.
                var visible = CanShowParking();
                reloadButton.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
                tooBigArea.Visibility = visible ? ViewStates.Gone : ViewStates.Visible;
                tooBigArea.Configure(OnTheRoadResources.ZoomTooFarAway, Theme.Common.PrimaryText);
            }
            else
            {
                tooBigArea.Visibility = ViewStates.Gone;
            }
        }

        protected bool CanShowParking()
        {
            // False while the map is not ready; otherwise the maps service decides from the
            // corners of the visible area.
            LatLngBounds latLngBounds = map?.Projection.VisibleRegion.LatLngBounds;
            return latLngBounds != null &&
                   DependencyService.Get<IMapsService>().CanGetParkingSpaces(
                       latLngBounds.Southwest.Latitude, latLngBounds.Southwest.Longitude,
                       latLngBounds.Northeast.Latitude, latLngBounds.Northeast.Longitude
                   );
        }

        private void ReloadButtonOnClick(object o, EventArgs eventArgs)
        {
            RefreshUI();
        }

        public void DeselectMarker()
        {
            // Null-safe before OnMapReady creates the renderer.
            renderer?.DeselectMarker();
        }
        #endregion
    }
}
