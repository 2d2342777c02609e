/*
 * Hosts a screen with a bottom navigation bar whose tabs each swap a fragment into one content
 * frame under the tag "content", and tries once per start to assign the user's region from the
 * device location. The bar is rebuilt by SetupContentView at creation, on authentication changes
 * while resumed and on customer-data messages while started. Tab selections go through
 * OnNavigationItemSelected, which creates a new fragment and hands it to ShowFragment. On start,
 * the location path checks the permission, gets a position, reverse-geocodes it to a postal code,
 * sets the region and refreshes the events and destinations fragments, falling back to a dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using zennorex.Core;
using zennorex.Core.Common;
using zennorex.Core.Resources;
using zennorex.Core.Theme;
using zennorex.Core.Services.GarbageService;
using zennorex.Core.Services.RegionService;
using zennorex.Droid.Adapters;
using zennorex.Droid.Events;
using zennorex.Droid.Util;
using Xamarin.Forms;
using Plugin.Geolocator.Abstractions;
using Plugin.Geolocator;
using Xamarin.Forms.Platform.Android;
using Android.Views;

namespace zennorex.Droid
{
    [Activity]
    public class RegionActivity : BaseActivity, BottomNavigationView.IOnNavigationItemSelectedListener
    {
        public override ScreenName ScreenName => ScreenName.FreizeitplanerEvents;

        /// <summary>
        /// Both coarse and fine location are requested together, but only the fine-location
        /// permission is checked before requesting.
        /// </summary>
        private readonly string[] PermissionsLocation =
        {
            Manifest.Permission.AccessCoarseLocation,
            Manifest.Permission.AccessFineLocation
        };

        /// <summary>
        /// Request code passed to RequestPermissions; OnRequestPermissionsResult only reacts when
        /// this same value comes back.
        /// </summary>
        private const int RequestLocationId = 4734;
        private IAnalyticsService analyticsService;

        //Fragments
        private EventsFragment eventsFragment;
        /// <summary>
        /// Each fragment field keeps the latest instance of that kind so RefreshFragments can reach
        /// it; a field stays null until its tab has been shown once.
        /// </summary>
        private DestinationsFragment destinationsFragment;
        private GarbageFragment garbageFragment;
        private GarbageCalendarFragment garbageCalendarFragment;

        /// <summary>
        /// Builds an intent that opens a given tab through the TAB_DEEPLINK extra read in OnCreate;
        /// with clearStack the activity starts in a new task with the old one cleared.
        /// </summary>
        public static Intent NewIntent(Context context, int deeplink_to_tab, bool clearStack = false)
        {
            var intent = new Intent(context, typeof(RegionActivity));
            intent.PutExtra(BaseActivity.TAB_DEEPLINK, deeplink_to_tab);
            if (clearStack)
            {
                intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            }
            return intent;
        }

        /// <summary>
        /// Always returns true so the bar marks the tapped item as selected, even when no new
        /// fragment is shown.
        /// </summary>
        public bool OnNavigationItemSelected(IMenuItem item)
        {
            // The fragment currently in the frame is found by the tag ShowFragment uses, so
            // reselecting the events or destinations tab keeps it instead of recreating it.
            var currentFragment = FragmentManager.FindFragmentByTag("content");

            Android.App.Fragment newFragment = null;

            switch (item.ItemId)
            {
                case Resource.Id.tab_events:
                    // Select Events tab if fragment is not events fragment
                    if (currentFragment == null || currentFragment.GetType() != typeof(EventsFragment))
                    {
                        // Show events fragment
                        newFragment = eventsFragment = new EventsFragment();
                        SubTitle = RegioResources.Events;
                    }
                    break;
                case Resource.Id.tab_destinations:
                    // Select destinations tab if fragment is not destinations fragment
                    if (currentFragment == null || currentFragment.GetType() != typeof(DestinationsFragment))
                    {
                        // Show destinations fragment
                        newFragment = destinationsFragment = new DestinationsFragment();
                        SubTitle = RegioResources.Destinations;
                    }
                    break;
                // The garbage tab shows the onboarding fragment or the calendar fragment depending
                // on the garbage service; if the service says the tab should not show, newFragment
                // stays null and nothing changes.
                case Resource.Id.tab_garbage:
                    // Select garbage tab if fragment is not garbage fragment
                    if (currentFragment == null || currentFragment.GetType() != typeof(GarbageFragment)
                        || currentFragment.GetType() != typeof(GarbageCalendarFragment))
                    {
                        // Show garbage fragment
                        var garbageService = DependencyService.Get<IGarbageService>();
                        if(garbageService.ShouldShowGarbageTab())
                        {
                            if(garbageService.ShowOnboarding())
                            {
                                newFragment = garbageFragment = new GarbageFragment();
                            } else
                            {
                                newFragment = garbageCalendarFragment = new GarbageCalendarFragment();
                            }
                        }
                    }
                    break;
            }

            // Only a non-null fragment is shown, so a reselected tab or a hidden garbage tab
            // leaves the frame as it is.
            if (newFragment != null)
            {
                ShowFragment(newFragment);
            }
            return true;
        }

        /// <summary>
        /// SetupContentView already places a fragment in the frame; the branches below may then
        /// replace it with the one chosen by saved state, deep link or defaults.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            analyticsService = DependencyService.Get<IAnalyticsService>();

            Title = SideMenuResources.RegioAktuell;
            // set title first, since it's drawn in SetupContentView
            SetupContentView();

            //Set tab if deeplink
            if (savedInstanceState != null && savedInstanceState.ContainsKey(BaseActivity.ICI_STATE))
            {
                // A saved tab id wins over the intent's deep link, so after recreation the user
                // returns to the tab they had.
                SelectBottombarItem(savedInstanceState.GetInt(BaseActivity.ICI_STATE));
            }
            else if (Intent.HasExtra(BaseActivity.TAB_DEEPLINK))
            {
                // When the extra is present its stored value is used; the default 0 only applies
                // if the stored value cannot be read as an int.
                int id = Intent.GetIntExtra(BaseActivity.TAB_DEEPLINK, 0);
                SelectBottombarItem(id);
            }
            else
            {
                // With no saved state or deep link, the garbage tab is the default if it is
                // available; otherwise the events tab is shown.
                if (DependencyService.Get<IGarbageService>().ShouldShowGarbageTab())
                {
                    var garbageService = DependencyService.Get<IGarbageService>();
                    if(garbageService.ShouldShowGarbageTab())
                    {
                        if(garbageService.ShowOnboarding())
                        {
                            ShowFragment(garbageFragment = new GarbageFragment());
                        } else
                        {
                            ShowFragment(garbageCalendarFragment = new GarbageCalendarFragment());
                        }
                    }
                }
                else
                {
                    ShowFragment(eventsFragment = new EventsFragment());
                }
            }
        }

        /// <summary>
        /// The handler is attached here and detached in OnPause, so authentication changes rebuild
        /// the bar only while the activity is in the foreground.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            this.AuthenticationChanged += OnAuthenticationChanged;
        }

        protected override void OnPause()
        {
            this.AuthenticationChanged -= OnAuthenticationChanged;
            base.OnPause();
        }

        private void OnAuthenticationChanged(bool authenticated)
        {
            SetupContentView();
        }

        /// <summary>
        /// Picks one of two menus: with the garbage tab, a third menu item is added and the garbage
        /// onboarding fragment is shown; without it, the events fragment is shown unless it is
        /// already there.
        /// </summary>
        protected void SetupContentView()
        {
            var garbageService = DependencyService.Get<IGarbageService>();

            var menuItems = new List<IdStringPair>
            {
                new IdStringPair(Resource.Id.tab_events, RegioResources.Events),
                new IdStringPair(Resource.Id.tab_destinations, RegioResources.Destinations),
            };

            if (garbageService.ShouldShowGarbageTab())
            {
                menuItems.Add(new IdStringPair(Resource.Id.tab_garbage, RegioResources.Garbage));
                UseBottombar(Resource.Menu.RegionGarbage, this, menuItems);
                bottombar = FindViewById<BottomNavigationView>(Resource.Id.bottombar);
                bottombar.SetBackgroundColor(Colors.HeaderBarBackground.ToAndroid());
                    // Unlike the branch below, this shows a new garbage fragment every time,
                    // replacing whatever tab was showing.
                    ShowFragment(garbageFragment = new GarbageFragment());
            }
            else
            {
                UseBottombar(Resource.Menu.Region, this, menuItems);
                bottombar = FindViewById<BottomNavigationView>(Resource.Id.bottombar);
                bottombar.SetBackgroundColor(Colors.HeaderBarBackground.ToAndroid());
                var currentFragment = FragmentManager.FindFragmentByTag("content");
                if (currentFragment == null || currentFragment.GetType() != typeof(EventsFragment))
                {
                    // Show events fragment
                    ShowFragment(eventsFragment = new EventsFragment());
                }
            }
        }

        /// <summary>
        /// Null input is ignored, which lets callers pass a fragment that may not have been
        /// created.
        /// </summary>
        protected void ShowFragment(Android.App.Fragment fragment)
        {
            if (fragment == null)
            {
                return;
            }

            var transaction = FragmentManager.BeginTransaction();
            // Replace removes the previous fragment in the frame, and the "content" tag is what
            // the tab and setup code look up to decide whether to recreate.
            transaction.Replace(Resource.Id.inner_content_frame, fragment, "content");

            // An exception thrown by Commit is caught here, so the frame keeps its previous
            // fragment and the caller is not told.
            try
            {
                transaction.Commit();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Runs on every start, so the message subscription and the location check happen again
        /// each time the activity becomes visible.
        /// </summary>
        protected override async void OnStart()
        {
            base.OnStart();

            // When the region service reports updated customer data, the bar and fragment are
            // rebuilt, since the garbage tab may appear or disappear.
            MessagingCenter.Subscribe<RegionService>(this, MessagingConstants.CustomerDataUpdated.ToString(), async (dao) =>
            {
                SetupContentView();
            });

            await TryGetLocationAsync();
        }

        private async Task TryGetLocationAsync()
        {
            // Once a region is set, or the user chose "not now" in the region dialog, no location
            // is requested again.
            if (Settings.RegionSelected)
            {
                return;
            }

            // Marshmallow check for asking for location permissions
            if ((int)Build.VERSION.SdkInt < 23)
            {
                // Below API 23 permissions are granted at install time, so the GPS path starts
                // directly.
                await StartRegionFlow(true);
                return;
            }

            await GetLocationPermissionAsync();
        }

        private async Task GetLocationPermissionAsync()
        {
            // With fine location already granted, the region flow uses GPS without asking.
            if (ContextCompat.CheckSelfPermission(this, Manifest.Permission.AccessFineLocation) == (int)Permission.Granted)
            {
                await StartRegionFlow(true);
                return;
            }

            // If the system suggests showing a rationale, the flow skips GPS and goes straight to
            // the region dialog instead of asking again.
            if (ShouldShowRequestPermissionRationale(Manifest.Permission.AccessFineLocation))
            {
                await StartRegionFlow(false);
                return;
            }
            else
            {
                // The answer arrives asynchronously in OnRequestPermissionsResult with
                // RequestLocationId.
                RequestPermissions(PermissionsLocation, RequestLocationId);
            }
        }

        public override async void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            switch (requestCode)
            {
                case RequestLocationId:
                    {
                        // Received permission result for location permission
                        if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                        {
                            analyticsService.SendButtonEvent(ButtonName.RegionszuordnungZustimmung, ScreenName.NeedsLocationPermission);

                            await StartRegionFlow(true);
                        }
                        else
                        {
                            analyticsService.SendButtonEvent(ButtonName.RegionszuordnungVerweigert, ScreenName.NeedsLocationPermission);
                            await StartRegionFlow(false);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Every path that does not set a region ends at the dialog: GPS not allowed, no position,
        /// no address, or any exception along the way.
        /// </summary>
        private async Task StartRegionFlow(bool gpsAllowed)
        {
            if (gpsAllowed)
            {
                try
                {
                    IGeolocator locator = CrossGeolocator.Current;
                    locator.DesiredAccuracy = 1000;

                    //Set timeout to 5 seconds
                    Position position = null;
                    try
                    {
                        // A timeout or geolocation failure leaves position null, which skips
                        // geocoding and leads to the dialog.
                        position = await locator.GetPositionAsync(5000, null, false);
                    }
                    catch (TaskCanceledException)
                    {
                    }
                    catch (GeolocationException)
                    {
                    }

                    //If position was acquired, continue to set region
                    if (position != null)
                    {
                        var geocoder = new Android.Locations.Geocoder(this);
                        // Only the single best address is asked for; its postal code decides the
                        // region.
                        var addresses = await geocoder.GetFromLocationAsync(position.Latitude, position.Longitude, 1);
                        if (addresses.Any())
                        {
                            // The postal code is passed as returned, even if the address has none;
                            // the region service decides what to do with it.
                            var zip = addresses.First().PostalCode;
                            await DependencyService.Get<IRegionService>().SetRegionForZipAsync(zip);
                            // The visible fragments are refreshed only after the region is set, so
                            // they load data for the new region.
                            await RefreshFragments();
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }

            ShowRegionAlert();
        }

        private void ShowRegionAlert()
        {
            var builder = new AlertDialog.Builder(this);
            // "Not now" sets RegionSelected so TryGetLocationAsync stops asking; the settings
            // button leaves it unset, so the check runs again on the next start.
            builder.SetTitle(StringResources.Note)
                .SetMessage(OnTheRoadResources.RegionAlertBody)
                .SetNegativeButton(OnTheRoadResources.NotNow, (sender, args) =>
                {
                    // Stop asking location
                    Settings.RegionSelected = true;
                })
                .SetPositiveButton(OnTheRoadResources.RegionAlertSettings, (sender, args) =>
                {
                    StartActivity(typeof(SettingsActivity));
                });
            builder.Show();
        }

        /// <summary>
        /// Refreshes only the events and destinations fragments that have been created, each with
        /// the region now stored in Settings; garbage fragments are not refreshed here.
        /// </summary>
        protected async Task RefreshFragments()
        {
            if (eventsFragment != null) await eventsFragment.RefreshProvider(Settings.Region);
            if (destinationsFragment != null) await destinationsFragment.RefreshProvider(Settings.Region);
        }
    }
}
