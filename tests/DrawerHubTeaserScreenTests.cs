/*
 * Tests the start screen's drawer, the hub screen opened from it, and the start page teasers, with
 * the shared Screens helpers on AndroidHost. Each test starts the app, acts on views of the front
 * activity, lets the host drain its work with Idle and checks the activity stack, view texts and
 * the intents started. Dispose stops the host through Screens.Stop after every test.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Analytics;
using Android.Support.V4.View;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using FFImageLoading.Views;
using Xamarin.Forms;
using Xunit;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Services.RegionService;
using zennorex.Droid;
using zennorex.Droid.Contact;
using zennorex.Droid.Tricks;
using zennorex.Droid.Ui.Start;
using Activity = Android.App.Activity;
using ListView = Android.Widget.ListView;
using View = Android.Views.View;
using static zennorex.Tests.Screens;

namespace zennorex.Tests
{
    /// <summary>The start screen's drawer (entries, logo, user, link, logout, Core's customer messages), the
    /// "Mein ..." hub with its tiles, and the start teasers from the dynamic content.</summary>
    [Collection("Database")]
    public class DrawerHubTeaserScreenTests : IDisposable
    {
        public void Dispose() => Screens.Stop();

        /// <summary>
        /// FindViewById returns null for a missing id, so this throws rather than returning empty
        /// text.
        /// </summary>
        static string Text(Activity a, int id) => a.FindViewById<TextView>(id).Text;
        /// <summary>
        /// Data of the most recently started intent; links that leave the app are checked here, not
        /// on the host's stack.
        /// </summary>
        static Uri LastStarted => new Uri(Context.StartedActivities.Last().Data.ToString());

        /// <summary>The toolbar's home button, which opens the drawer.</summary>
        static void OpenDrawer(Activity a) { Assert.True(a.PerformOptionsItemSelected(new Android.Views.Menu(a).Add(0, Android.Resource.Id.Home, 0, ""))); Idle(); }

        [Fact]
        public void TheDrawerLinkAndEntryOpenTheirScreensAndTheLogoGoesBackToAFreshStart()
        {
            // Logs out first, so the drawer shows the link meant for visitors.
            Task.Run(() => DependencyService.Get<IAuthenticatorService>().LogoutAsync()).Wait();
            var start = Start();
            OpenDrawer(start);
            Assert.True(start.FindViewById(Resource.Id.becomeCustomerLink).IsShown);
            Tap(start.FindViewById(Resource.Id.becomeCustomerLink));
            // The link starts an intent for the register URL, while start stays in front.
            Assert.Equal(new Uri(Constants.RegisterCustomerUrl), LastStarted);
            Assert.Same(start, AndroidHost.Front);

            // DrawerEntry returns the opened activity; the hub lies on top of start.
            var hub = Assert.IsType<ObnoNoActivity>(DrawerEntry(SideMenuResources.Mein_SELLALIX));
            Assert.Equal(new Activity[] { start, hub }, AndroidHost.Stack);
            Tap(hub.FindViewById(Resource.Id.drawerSellalix));
            // The hub's own entry leaves one StartActivity on the stack, a new instance rather
            // than the first.
            Assert.NotSame(start, Assert.IsType<StartActivity>(Assert.Single(AndroidHost.Stack)));
            // The settings and info icons are driven by ImprintSettingsScreenTests.
        }

        [Fact]
        public void TheDrawerFollowsLoginLogoutAndCoreCustomerAndRegionMessages()
        {
            Task.Run(() => DependencyService.Get<IAuthenticatorService>().LogoutAsync()).Wait();
            var start = Start();
            OpenDrawer(start);
            Assert.Equal(SideMenuResources.Login, Text(start, Resource.Id.userName));
            // Logged out, tapping the avatar signs in on the spot: start stays in front and shows
            // the customer's first name.
            Tap(start.FindViewById(Resource.Id.userAvatar));
            Assert.Same(start, AndroidHost.Front);
            Assert.Equal("Max", Text(start, Resource.Id.userName));
            Assert.True(start.FindViewById(Resource.Id.logout).IsShown);
            Assert.False(start.FindViewById(Resource.Id.becomeCustomerLink).IsShown);

            // Core's messages reach the shown drawer: a stored customer change and a region change.
            var customer = DependencyService.Get<ICustomerService>().GetAvailableCustomer();
            // Saves the same customer id with a new first name; after Idle the shown drawer must
            // reflect it.
            DependencyService.Get<ICustomerDao>().saveOrUpdateCustomer(new SoapCustomerItem { customer_Id = customer.customer_Id, firstname = "Maxi", lastname1 = customer.lastname1, zip = customer.zip });
            Idle();
            Assert.Equal("Maxi", Text(start, Resource.Id.userName));
            // Runs the region change off this thread and waits; Idle then lets the drawer's update
            // run.
            Task.Run(() => DependencyService.Get<IRegionService>().SetRegionForNameAsync("Ammerland")).Wait();
            Idle();
            Assert.Equal("Ammerland", Text(start, Resource.Id.userRegion));

            // Signed in, the same avatar opens the energy services instead.
            Tap(start.FindViewById(Resource.Id.userAvatar));
            Assert.IsType<EnergyServicesActivity>(AndroidHost.Front);
            AndroidHost.PressBack();
            Idle();
            // Logout clears the customer and returns the drawer to its logged-out state.
            Tap(start.FindViewById(Resource.Id.logoutButton));
            Assert.Null(DependencyService.Get<ICustomerService>().GetAvailableCustomer());
            Assert.Equal(SideMenuResources.Login, Text(start, Resource.Id.userName));
            Assert.False(start.FindViewById(Resource.Id.logout).IsShown);
            Assert.True(start.FindViewById(Resource.Id.becomeCustomerLink).IsShown);
        }

        [Fact]
        public void EachHubTileOpensItsScreen()
        {
            Start();
            var hub = Assert.IsType<ObnoNoActivity>(DrawerEntry(SideMenuResources.Mein_SELLALIX));
            Assert.Equal(MetanavigationResources.Services, Text(hub, Resource.Id.servicetext));
            // Each tile opens its screen over the hub; back returns to the hub.
            foreach (var (tile, screen) in new[] { (Resource.Id.energy, typeof(EnergyServicesActivity)), (Resource.Id.contact, typeof(ObnoNoContactActivity)),
                (Resource.Id.onTheRoad, typeof(OnTheRoadActivity)), (Resource.Id.tricks, typeof(ObnoNoTricksActivity)) })
            {
                // Each tile must put its screen in front; back must return to the same hub
                // instance.
                Tap(hub.FindViewById(tile));
                Assert.IsType(screen, AndroidHost.Front);
                AndroidHost.PressBack();
                Idle();
                Assert.Same(hub, AndroidHost.Front);
            }
        }

        [Fact]
        public void TheStartPagerShowsOnePagePerTeaserAndATapOpensItsLinkAndLogsIt()
        {
            var start = Start();
            // Teasers sorted by their position field, which the pager's pages must follow.
            var teasers = AppServices.Backend.Data["content"]["start"]["teaser"]["teaserImages"].OrderBy(t => (int)t["position"]).ToList();
            var pager = start.FindViewById<ViewPager>(Resource.Id.pager);
            // One indicator tab per teaser.
            Assert.Equal(teasers.Count, start.FindViewById<TabLayout>(Resource.Id.mylogo).TabCount);
            // Hits recorded by the tracker for the production id, read after each tap.
            var hits = GoogleAnalytics.GetInstance(start).NewTracker(AnalyticsResources.ProductionID).Hits;
            for (int i = 0; i < teasers.Count; i++)
            {
                // Each page's image source must match its teaser's phone image URL.
                pager.CurrentItem = i;
                Idle();
                var image = pager.FindViewById<ImageViewAsync>(Resource.Id.page_image_image);
                Assert.Equal((string)teasers[i]["imageSrc"]["phone"]["url"], image.DataLocation);
                Tap(image);
                Assert.Equal(new Uri((string)teasers[i]["link"]), LastStarted);
                var hit = hits.Last();
                // A tap logs category Teaser, action Click and the link as label, read by the &ec,
                // &ea and &el keys.
                Assert.Equal((EventCategory.Teaser.ToString(), EventAction.Click.ToString(), (string)teasers[i]["link"]), (hit["&ec"], hit["&ea"], hit["&el"]));
            }
        }
    }
}
