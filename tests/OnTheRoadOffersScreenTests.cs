/*
 * Covers the "Unterwegs" map screen and the "Apps und Angebote" screen, both reached through
 * FromDrawer, which starts the app, taps a drawer entry and stops the app in a finally. The map
 * tests use the GoogleMap taken from the activity's MapView, switch tabs through the bottom bar
 * and compare marker titles with the backend's data. The search sheet is opened from the options
 * menu, and the test waits until the message loop is idle after each action. Opened pages, dialled
 * numbers and launched apps are read from the last activity the context started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xunit;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid;
using zennorex.Droid.Adapter;

namespace zennorex.Tests
{
    /// <summary>"Unterwegs" (the map with its tabs, search sheet and details sheet) and "Apps und Angebote", opened from the drawer.</summary>
    [Collection("Database")]
    public class OnTheRoadOffersScreenTests
    {
        /// <summary>Launches the app (tour already done), taps the drawer entry and runs the job on the activity it opens.</summary>
        static void FromDrawer<T>(string entry, Action<T> job) where T : Activity
        {
            // The app is stopped even when the job fails, so tests in the shared collection do not
            // see each other's state.
            try
            {
                Screens.Start();
                job(Assert.IsType<T>(Screens.DrawerEntry(entry)));
            }
            finally { Screens.Stop(); }
        }

        /// <summary>
        /// The job gets the map object from the activity's MapView along with the activity.
        /// </summary>
        static void OnTheRoad(Action<OnTheRoadActivity, GoogleMap> job) =>
            FromDrawer<OnTheRoadActivity>(SideMenuResources.Unterwegs, a => job(a, a.FindViewById<MapView>(Resource.Id.map_view).Map));

        /// <summary>
        /// Setting SelectedItemId behaves like tapping a bottom-bar item. RunUntilIdle must report
        /// true, or the test fails.
        /// </summary>
        static void Tap(Activity a, int barItem) { a.FindViewById<BottomNavigationView>(Resource.Id.bottombar).SelectedItemId = barItem; Assert.True(AndroidHost.RunUntilIdle()); }
        /// <summary>
        /// Titles are sorted so the check ignores the order in which markers were added.
        /// </summary>
        static string[] Titles(GoogleMap map) => map.Markers.Select(m => m.Title).OrderBy(t => t).ToArray();
        /// <summary>
        /// Reads a name field from each entry of a backend list and sorts it the same way as
        /// Titles, so the two can be compared.
        /// </summary>
        static string[] Names(string list, string key) => AppServices.Backend.Data[list].Select(p => (string)p[key]).OrderBy(t => t).ToArray();
        /// <summary>
        /// Only views that are shown count. Each match is cast to TextView, so a view with that id
        /// that is not a TextView would throw.
        /// </summary>
        static IEnumerable<string> Texts(View v, int id) => v.AllViews().Where(x => x.Id == id && x.IsShown).Select(x => ((TextView)x).Text);

        /// <summary>Opens the map's search sheet from the action bar.</summary>
        static FilterSearchSheet OpenSearch(Activity a)
        {
            // The menu is built fresh, and its item is handled as if the user had picked it. The
            // sheet only comes to the front once the loop is idle.
            a.PerformOptionsItemSelected(a.BuildOptionsMenu().FindItem(111));
            Assert.True(AndroidHost.RunUntilIdle());
            return Assert.IsType<FilterSearchSheet>(AndroidHost.Front);
        }

        [Fact]
        public void EachTabLoadsItsPointsOntoTheMap() => OnTheRoad((a, map) =>
        {
            // The map starts with the store adapter behind the dependency service.
            var service = Xamarin.Forms.DependencyService.Get<IMapAdapterService>();
            Assert.IsType<MapAdapterService>(service);
            Assert.IsType<StoresMapAdapter>(service.CurrentAdapter);
            // The camera shows Germany: the four stores stand close together, but only five or more are drawn as a cluster.
            Assert.Equal(new[] { "Elektro Janssen", "Heizungsbau Meyer", "Kundencenter Delmenhorst", "Kundencenter Oldenburg" }, Titles(map));
            // Each tab swaps the markers on the map for that tab's data.
            Tap(a, Resource.Id.hotspots);
            Assert.Equal(Names("hotspots", "hotspotName"), Titles(map));
            Tap(a, Resource.Id.energy);
            Assert.Equal(Names("chargePoints", "label"), Titles(map));
            Tap(a, Resource.Id.gas);
            Assert.Equal(new[] { "Erdgastankstelle Ammerland", "Erdgastankstelle Oldenburg Nord" }, Titles(map));
            // The gas tab also sets the toolbar's subheader.
            Assert.Equal(OnTheRoadResources.SubHeaderGasStations, a.FindViewById<TextView>(Resource.Id.toolbar_text).Text);
        });

        [Fact]
        public void AMarkerShowsItsDetailsAndSeveralPointsAreListedToPickFrom() => OnTheRoad((a, map) =>
        {
            var sheet = a.FindViewById(Resource.Id.bottom_sheet);
            var list = a.FindViewById<RecyclerView>(Resource.Id.list);
            // The details sheet is hidden until a marker is tapped.
            Assert.Equal(BottomSheetBehavior.StateHidden, BottomSheetBehavior.From(sheet).State);
            map.ClickMarker(map.Markers.Single(m => m.Title == "Elektro Janssen"));
            Assert.True(AndroidHost.RunUntilIdle());
            Assert.Equal(BottomSheetBehavior.StateExpanded, BottomSheetBehavior.From(sheet).State);
            // Exactly one shown header exists, and it names the tapped store.
            Assert.Equal("Elektro Janssen", Texts(sheet, Resource.Id.header).Single());
            var cells = Texts(list, Resource.Id.divider_text).ToList();
            // The first cell holds the opening hours, which is checked by its ending only. The
            // remaining cells are phone and category, in that order.
            Assert.EndsWith("07:30 - 16:30", cells[0]);
            Assert.Equal(new[] { "0441 883300", "Elektroinstallation" }, cells.Skip(1));
            // The contact button opens the store's website.
            list.FindViewById(Resource.Id.buttonContact).PerformClick();
            Assert.Equal("http://www.elektro-janssen.example", Context.StartedActivities.Last().Data.ToString());
            // Back first collapses the sheet instead of leaving the activity.
            AndroidHost.PressBack();
            Assert.Equal(BottomSheetBehavior.StateHidden, BottomSheetBehavior.From(sheet).State);

            // A tapped cluster of up to five lists its points; no tab of the data has five together, so the stores go to the sheet as a cluster tap hands them.
            var stores = System.Threading.Tasks.Task.Run(() => Xamarin.Forms.DependencyService.Get<IMapsService>().GetStoresAsync(true, true, true)).Result;
            // ShowBottomSheet with several points shows a pick list instead of one point's
            // details.
            a.ShowBottomSheet(stores.Cast<GeoPointViewModel>().ToList());
            Assert.True(AndroidHost.RunUntilIdle());
            // In list mode the single-point header is hidden, and the headers follow the order the
            // service returned.
            Assert.False(a.FindViewById(Resource.Id.poi_header).IsShown);
            Assert.Equal(stores.Select(s => s.Name), Texts(list, Resource.Id.header));
            // Single requires exactly one row with that header. Tapping it switches the sheet to
            // that store's details.
            list.Holders.Single(h => Texts(h.ItemView, Resource.Id.header).Single() == "Kundencenter Oldenburg").ItemView.PerformClick();
            Assert.True(AndroidHost.RunUntilIdle());
            Assert.Equal("Kundencenter Oldenburg", Texts(sheet, Resource.Id.header).Single());
            cells = Texts(list, Resource.Id.divider_text).ToList();
            Assert.Contains("08:00 - 18:00", cells[0]);
            // The promotion text appears among this store's cells.
            Assert.Contains(OnTheRoadResources.SELLALIXServicePointPromotionText, cells);
            // The phone cell dials.
            list.Holders.Single(h => Texts(h.ItemView, Resource.Id.divider_text).Contains("0441 4801000")).ItemView.PerformClick();
            // The dial intent carries the number as a tel: URI.
            Assert.Equal("tel:0441 4801000", Context.StartedActivities.Last().Data.ToString());
        });

        [Fact]
        public void TheStoreFilterShowsOnlyTheTickedKindsAndIsKeptForTheNextSearch() => OnTheRoad((a, map) =>
        {
            // Assigned before Search or Ticks run, since both read the current sheet.
            FilterSearchSheet search = null;
            void Search(params int[] taps)
            {
                // Taps go to the given views in order, then search is pressed. The activity must
                // be back in front afterwards.
                foreach (var t in taps) search.FindViewById(t).PerformClick();
                search.FindViewById(Resource.Id.search_button).PerformClick();
                Assert.True(AndroidHost.RunUntilIdle());
                Assert.Same(a, AndroidHost.Front);
            }
            // Checkbox states in the order service point, partner, heat-plus.
            bool[] Ticks() => new[] { Resource.Id.Servicepoint_Checkbox, Resource.Id.Partner_Checkbox, Resource.Id.HeatPlus_Checkbox }.Select(id => search.FindViewById<CompoundButton>(id).Checked).ToArray();
            search = OpenSearch(a);
            Assert.Equal(new[] { true, true, true }, Ticks());
            // Tapping a click area or the item itself toggles its box. Here the partner and
            // heat-plus kinds are cleared, leaving only the service points.
            Search(Resource.Id.Partner_Click_Area, Resource.Id.HeatPlus);
            Assert.Equal(new[] { "Kundencenter Delmenhorst", "Kundencenter Oldenburg" }, Titles(map));
            search = OpenSearch(a);
            // The reopened sheet keeps the last filter.
            Assert.Equal(new[] { true, false, false }, Ticks());
            // Re-ticking both kinds brings back all four stores.
            Search(Resource.Id.Partner_Checkbox, Resource.Id.HeatPlus_Click_Area);
            Assert.Equal(4, map.Markers.Count);
        });

        [Fact]
        public void AnAddressSearchMovesTheMapThereAndLoadsTheParkingSpacesOfTheArea() => OnTheRoad((a, map) =>
        {
            // The parking tab starts empty with the too-big notice shown.
            Tap(a, Resource.Id.parking);
            Assert.Empty(map.Markers);
            Assert.True(a.FindViewById(Resource.Id.search_too_big).IsShown);
            // The geocoder's places file has the Waffenplatz in Oldenburg.
            var search = OpenSearch(a);
            search.FindViewById<EditText>(Resource.Id.address).Text = "Waffenplatz, Oldenburg";
            search.FindViewById(Resource.Id.Parking_Lot_Click_Area).PerformClick();
            search.FindViewById(Resource.Id.search_button).PerformClick();
            Assert.True(AndroidHost.RunUntilIdle());
            Assert.Same(a, AndroidHost.Front);
            // The precision argument rounds both values to three decimals, so 53.1412 is compared
            // as 53.141.
            Assert.Equal(53.1412, map.CameraPosition.Target.Latitude, 3);
            Assert.False(a.FindViewById(Resource.Id.search_too_big).IsShown);
            // Garages only: the car park nearby is left out.
            Assert.Equal(new[] { "Stadt Parkhaus Waffenplatz" }, Titles(map));
        });

        [Fact]
        public void TheAppsTabStartsAnInstalledAppElseOpensItsStorePage() => FromDrawer<OffersActivity>(SideMenuResources.SELLALIX_Apps_und_Angebote, a =>
        {
            var list = a.FindViewById<RecyclerView>(Resource.Id.list);
            // The apps tab lists five tiles in this order.
            Assert.Equal(new[] { AppsOffersResources.MeinTelTitle, AppsOffersResources.SellalixTvTitle, AppsOffersResources.SmartLivingTitle,
                AppsOffersResources.eMobilityTitle, AppsOffersResources.EnergyManagerTitle }, Texts(list, Resource.Id.title));
            // The fake package manager's set of installed packages decides whether an app is
            // launched.
            var installed = Android.Content.PM.PackageManager.Default.Installed;
            list.Holders[0].ItemView.PerformClick();
            // MeinTel is not installed, so its store page opens: the store URL followed by the
            // package name.
            Assert.Equal(Core.Constants.APP_PLAYSTORE_URL + Core.Constants.MEIN_TEL_SERVICE_PACKAGE, Context.StartedActivities.Last().Data.ToString());
            // The TV app is marked installed only for this click and removed in the finally block,
            // so later tests see the default set.
            installed[Core.Constants.SELLALIX_TV_PACKAGE] = new Android.Content.PM.PackageInfo();
            try { list.Holders[1].ItemView.PerformClick(); }
            finally { installed.Remove(Core.Constants.SELLALIX_TV_PACKAGE); }
            // An installed app is started by its package.
            Assert.Equal(Core.Constants.SELLALIX_TV_PACKAGE, Context.StartedActivities.Last().Component.PackageName);
        });

        [Fact]
        public void TheOffersTabListsTheOffersOfTheContentAndOpensTheirLinks() => FromDrawer<OffersActivity>(SideMenuResources.SELLALIX_Apps_und_Angebote, a =>
        {
            Tap(a, Resource.Id.action_offers);
            var list = a.FindViewById<RecyclerView>(Resource.Id.list);
            // Offers are taken from the content's sections and ordered by position, as the list
            // shows them.
            var offers = AppServices.Backend.Data["content"]["offers"]["sections"].Select(s => s["teaserImage"]).OrderBy(t => (int)t["position"]).ToList();
            // Descriptions are read from every row, including collapsed ones.
            Assert.Equal(offers.Select(o => (string)o["content"]["text"]), list.Holders.Select(h => h.ItemView.FindViewById<TextView>(Resource.Id.description).Text));
            var second = list.Holders[1].ItemView;
            // The second offer starts collapsed. Tapping its image expands the description.
            Assert.False(second.FindViewById(Resource.Id.description).IsShown);
            second.FindViewById(Resource.Id.image).PerformClick();
            Assert.True(AndroidHost.RunUntilIdle());
            Assert.True(second.FindViewById(Resource.Id.description).IsShown);
            second.FindViewById(Resource.Id.Offers_Item_Description_Container).PerformClick();
            // Tapping the expanded description opens that offer's link.
            Assert.Equal((string)offers[1]["content"]["link"], Context.StartedActivities.Last().Data.ToString());
        });
    }
}
