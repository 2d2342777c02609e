using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Views;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid.Events;
using zennorex.Droid.Util;
using Xamarin.Forms;

namespace zennorex.Droid
{
    /// <summary>
    /// Leisure planner screen with a bottom bar that switches between an events fragment and a
    /// destinations fragment. Both fragments share one container and are shown or hidden rather
    /// than replaced. On every start, unless Settings.RegionSelected is set, it tries to derive the
    /// region from the device location. It asks for the location permission where needed, geocodes
    /// the position to a postal code and hands that code to the region service. Every failure path
    /// ends in a dialog that asks the user to pick a region.
    /// </summary>
    [Activity]
    public class LeisureActivity : BaseActivity, BottomNavigationView.IOnNavigationItemSelectedListener
    {
        /// <summary>
        /// Both permissions are requested together, but only the fine location permission is
        /// checked before a request and only the first grant result is read afterwards.
        /// </summary>
        private readonly string[] PermissionsLocation =
        {
                Manifest.Permission.AccessCoarseLocation,
                Manifest.Permission.AccessFineLocation
        };
        /// <summary>
        /// Request code used to recognise the answer to this screen's own permission request in
        /// OnRequestPermissionsResult.
        /// </summary>
        private const int RequestLocationId = 4734;

        public override Core.ScreenName ScreenName => Core.ScreenName.Freizeitplaner;

        private IAnalyticsService analyticsService;
        private EventsFragment eventsFragment;
        private DestinationsFragment destinationsFragment;

        /// <summary>
        /// The deeplink_to_tab argument is a bottom bar menu item ID, which OnCreate reads back.
        /// With clearStack, the activity becomes the root of a fresh task.
        /// </summary>
        public static Intent NewIntent(Context context, int deeplink_to_tab, bool clearStack = false)
        {
            Intent intent = new Intent(context, typeof(LeisureActivity));
            intent.PutExtra(BaseActivity.TAB_DEEPLINK, deeplink_to_tab);
            if (clearStack) intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            return intent;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Title = SideMenuResources.Freizeitplaner;
            analyticsService = DependencyService.Get<IAnalyticsService>();

            var screen = new List<IdStringPair>
                {
                    new IdStringPair(Resource.Id.menu_bottom_events, RegioResources.Events),
                    new IdStringPair(Resource.Id.menu_bottom_destinations, RegioResources.Destinations)
                };
            UseBottombar(Resource.Menu.menu_bottom_leisure, this, screen);

            // The fragments are looked up by tag first because the FragmentManager restores them
            // after recreation. Adding new ones unconditionally would stack duplicates in the
            // container.
            eventsFragment = FragmentManager.FindFragmentByTag<EventsFragment>("events");
            if (eventsFragment == null)
            {
                eventsFragment = new EventsFragment();
                FragmentManager.BeginTransaction()
                    .Add(Resource.Id.container, eventsFragment, "events").Commit();
            }

            destinationsFragment = FragmentManager.FindFragmentByTag<DestinationsFragment>("destinations");
            if (destinationsFragment == null)
            {
                destinationsFragment = new DestinationsFragment();
                FragmentManager.BeginTransaction()
                    .Add(Resource.Id.container, destinationsFragment, "destinations").Commit();
            }

            // The tab to select is chosen in order: the saved selection from before recreation,
            // then a deeplink extra, then the events tab.
            if (savedInstanceState != null && savedInstanceState.ContainsKey(ICI_STATE))
            {
                SelectBottombarItem(savedInstanceState.GetInt(ICI_STATE));
            }
            // deeplink
            else if (Intent.HasExtra(TAB_DEEPLINK))
            {
                int deeplinkItemId = Intent.GetIntExtra(TAB_DEEPLINK, 0);
                SelectBottombarItem(deeplinkItemId);
            }
            else
            {
                SelectBottombarItem(Resource.Id.menu_bottom_events);
            }
            RemoveTabletMargins();
        }

        /// <summary>
        /// Both fragments always exist, so each case shows one and hides the other in a single
        /// transaction. An unknown item ID commits an empty transaction and still returns true,
        /// which marks the item as selected.
        /// </summary>
        public bool OnNavigationItemSelected(IMenuItem item)
        {
            FragmentTransaction ft = FragmentManager.BeginTransaction();
            switch (item.ItemId)
            {
                case Resource.Id.menu_bottom_events:
                    SubTitle = RegioResources.Events;
                    ft.Show(eventsFragment);
                    ft.Hide(destinationsFragment);
                    break;
                case Resource.Id.menu_bottom_destinations:
                    SubTitle = RegioResources.Destinations;
                    ft.Show(destinationsFragment);
                    ft.Hide(eventsFragment);
                    break;
            }
            ft.Commit();
            return true;
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Saving the selected item ID lets OnCreate restore the same tab after rotation or
            // process recreation.
            outState.PutInt(ICI_STATE, bottombar.SelectedItemId);
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Fire-and-forget. Because this runs on every start, returning from the settings
            // screen retries the location flow until Settings.RegionSelected is true.
            _ = TryGetLocationAsync();
        }

        private async Task TryGetLocationAsync()
        {
            // A region chosen earlier, or a dismissal with "not now", turns off all location
            // handling.
            if (Settings.RegionSelected)
            {
                return;
            }
            // Before Android 6.0, permissions are granted at install time, so there is nothing to
            // request.
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                // API < 23 means we're automatically allowed to get the location
                await StartRegionFlow(true);
                return;
            }
            await GetLocationPermissionAsync();
        }
        private async Task GetLocationPermissionAsync()
        {
            if (ContextCompat.CheckSelfPermission(this, Manifest.Permission.AccessFineLocation) == Permission.Granted)
            {
                // we already have (or have gotten) the required permissions
                await StartRegionFlow(true);
                return;
            }

            // The rationale check returns true after an earlier denial. In that case the screen
            // does not ask again and goes straight to the fallback.
            if (ShouldShowRequestPermissionRationale(Manifest.Permission.AccessFineLocation))
            {
                // The user has rejected the permission before => continue without location
                await StartRegionFlow(false);
            }
            else
            {
                // Ask the user for the location permission; handle the result in onRequestPermissionsResult()
                RequestPermissions(PermissionsLocation, RequestLocationId);
            }
        }

        /// <summary>
        /// The handler is async void because it overrides a framework callback. The analytics event
        /// records the user's choice before the region flow continues either way.
        /// </summary>
        public override async void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            switch (requestCode)
            {
                case RequestLocationId:
                    // Only the first result is checked, which corresponds to the coarse location
                    // entry in PermissionsLocation. An empty result array, as after a cancelled
                    // dialog, counts as a denial.
                    if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                    {
                        analyticsService.SendButtonEvent(ButtonName.GeolocationErlaubt, ScreenName.Freizeitplaner);
                        await StartRegionFlow(true);
                    }
                    else
                    {
                        analyticsService.SendButtonEvent(ButtonName.GeolocationVerweigert, ScreenName.Freizeitplaner);
                        // no location access for you then.
                        await StartRegionFlow(false);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Every outcome other than a successful postal code lookup falls through to
        /// ShowRegionAlert. That includes a denied permission, a timeout or geolocation error, a
        /// null position, an empty address list and any exception.
        /// </summary>
        private async Task StartRegionFlow(bool gpsAllowed)
        {
            if (gpsAllowed)
            {
                try
                {
                    // Get location
                    var locator = CrossGeolocator.Current;
                    locator.DesiredAccuracy = 1000;

                    // The position stays null when the lookup times out or the geolocator throws,
                    // because those two exceptions are swallowed here.
                    Position position = null;
                    try
                    {
                        // wait at most 5 seconds
                        position = await locator.GetPositionAsync(5000, null, false);
                    }
                    catch (TaskCanceledException) { }
                    catch (GeolocationException) { }

                    if (position != null)
                    {
                        // Convert Position to Zip Code
                        Geocoder geocoder = new Geocoder(this);
                        // At most one address is requested, and its postal code is the only value
                        // used.
                        IList<Address> addressList = await geocoder.GetFromLocationAsync(position.Latitude, position.Longitude, 1);

                        if (addressList.Any())
                        {
                            string zipCode = addressList.First().PostalCode;

                            // RefreshFragments reads Settings.Region, so it must run only after
                            // this call has completed.
                            await DependencyService.Get<zennorex.Core.Services.RegionService.IRegionService>().SetRegionForZipAsync(zipCode);

                            RefreshFragments();

                            // Returning here skips the fallback dialog.
                            return;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Fallback: Ask user for region
            ShowRegionAlert();
        }

        /// <summary>
        /// "Not now" sets Settings.RegionSelected, so later starts skip the location flow. The
        /// settings button opens SettingsActivity without setting the flag, and the flow runs again
        /// when this screen restarts.
        /// </summary>
        private void ShowRegionAlert()
        {
            Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(this);
            dialog.SetTitle(StringResources.Note)
               .SetMessage(OnTheRoadResources.RegionAlertBody)
               .SetNegativeButton(OnTheRoadResources.NotNow,
                                  (sender, args) => { Settings.RegionSelected = true; })
               .SetPositiveButton(OnTheRoadResources.RegionAlertSettings, (sender, args) => StartActivity(typeof(SettingsActivity)));
            dialog.Show();
        }

        /// <summary>
        /// Both fragments are refreshed, including the hidden one, so switching tabs shows data for
        /// the new region.
        /// </summary>
        protected void RefreshFragments()
        {
            eventsFragment.RefreshProvider(Settings.Region);
            destinationsFragment.RefreshProvider(Settings.Region);
        }
    }
}
