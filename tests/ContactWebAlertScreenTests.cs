using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Xunit;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Core.Services.RegionService;
using zennorex.Core.Theme;
using zennorex.Droid;
using zennorex.Droid.Contact;
using zennorex.Droid.Ui.Base;
using zennorex.Droid.Ui.ObnoNo.EnergyServices.Profile;
using zennorex.Droid.Ui.Start;
using Xamarin.Forms.Platform.Android;
using DependencyService = Xamarin.Forms.DependencyService;
using static zennorex.Tests.Screens;

namespace zennorex.Tests
{
    /// <summary>The contact screen, the app's web view and the alert sheet, each reached through the app's own navigation.</summary>
    [Collection("Database")]
    public class ContactWebAlertScreenTests : IDisposable
    {
        /// <summary>
        /// The data URI of the last intent in Context.StartedActivities, as text, or null when that
        /// intent has no data; the tests read it right after a tap to see which tel: or web link it
        /// opened.
        /// </summary>
        static string LastStarted => Context.StartedActivities.Last().Data?.ToString();

        public void Dispose() => Screens.Stop();

        /// <summary>Launches the app, runs the set-up and taps the drawer entry.</summary>
        static T FromDrawer<T>(string entry, Action setUp = null) where T : Activity
        {
            Start();
            // setUp runs after Start and before the drawer tap, so any state it changes, such as
            // the selected region, is in place when the target activity is created.
            setUp?.Invoke();
            return Assert.IsType<T>(DrawerEntry(entry));
        }

        [Fact]
        public void TheContactRowsExpandOneAtATimeAndDialOrOpenTheirLinks()
        {
            // The contact screen is reached from the profile screen that
            // EnergyServicesLoginProfileTests.Profile() returns, by tapping its contact service
            // button.
            Tap(EnergyServicesLoginProfileTests.Profile().FindViewById(Resource.Id.contact_service_button));
            var contact = Assert.IsType<ObnoNoContactActivity>(AndroidHost.Front);
            // Item views in adapter order: index 0 is the header, and 1 to 6 are the sections in
            // the order asserted next, so rows[3] is the hotline and rows[6] home protection.
            var rows = contact.FindViewById<RecyclerView>(Resource.Id.list).Holders.Select(h => h.ItemView).ToList();
            Assert.Equal(ContactResources.Header, ((TextView)rows[0]).Text);
            Assert.Equal(new[] { ContactResources.SectionHelp, ContactResources.SectionContactForm, ContactResources.SectionHotline, ContactResources.SectionSellalixLocal,
                ContactResources.SectionSocialMedia, ContactResources.SectionHomeProtection }, rows.Skip(1).Select(r => r.FindViewById<TextView>(Resource.Id.title).Text));
            Func<View, bool> open = r => r.FindViewById(Resource.Id.stub_details).IsShown;
            Assert.DoesNotContain(rows.Skip(1), r => open(r));

            // One row open at a time: opening the hotlines closes help.
            Tap(rows[1].FindViewById(Resource.Id.card));
            Tap(rows[3].FindViewById(Resource.Id.card));
            Assert.Equal(new[] { rows[3] }, rows.Skip(1).Where(open));
            // The support number starts an ACTION_VIEW intent whose data is a tel: URI with the
            // hotline number, not a web link.
            Tap(rows[3].FindViewById(Resource.Id.content_info_support_number));
            Assert.Equal(Intent.ActionView, Context.StartedActivities.Last().Action);
            Assert.Equal("tel:" + ContactResources.HotlineSupportNumber, LastStarted);
            Tap(rows[3].FindViewById(Resource.Id.content_button));
            Assert.Equal(Constants.CONTACT_HOTLINES_URL, LastStarted);

            Tap(rows[2].FindViewById(Resource.Id.card));
            Assert.Equal(new[] { rows[2] }, rows.Skip(1).Where(open));
            Assert.Equal(ContactResources.ContactFormButton, rows[2].FindViewById<TextView>(Resource.Id.content_simple_button).Text);
            Tap(rows[2].FindViewById(Resource.Id.content_simple_button));
            Assert.Equal(Constants.CONTACT_FORM_URL, LastStarted);
            Tap(rows[1].FindViewById(Resource.Id.content_simple_button));
            Assert.Equal(Constants.CONTACT_HELP_URL, LastStarted);
            Tap(rows[5].FindViewById(Resource.Id.content_social_youtube));
            Assert.Equal(Constants.CONTACT_YOUTUBE_URL, LastStarted);

            // Home protection shows the signed-in customer's number.
            Tap(rows[6].FindViewById(Resource.Id.card));
            Assert.Equal((string)AppServices.Backend.Data["customer"]["customer_Id"], rows[6].FindViewById<TextView>(Resource.Id.content_info_customerid_number).Text);
            Tap(rows[6].FindViewById(Resource.Id.content_info_number));
            Assert.Equal("tel:" + ContactResources.HomeProtectionNumber, LastStarted);
            Tap(rows[6].FindViewById(Resource.Id.content_button));
            Assert.Equal(Constants.CONTACT_HOMEPROTECTION_URL, LastStarted);

            // "Vor Ort" opens the map screen in a fresh task.
            Tap(rows[4].FindViewById(Resource.Id.content_simple_button));
            Assert.IsType<OnTheRoadActivity>(AndroidHost.Front);
            Assert.True(contact.IsDestroyed);
        }

        [Fact]
        public void ADestinationOpensInTheAppsBrowserWhichSharesIt()
        {
            // Adding to this array changes what the backend serves; the link points at the
            // backend's own hotlines page, so the web view has a real page to load.
            var live = (JArray)AppServices.LiveData["regio"]["locations"];
            // The place lists Delmenhorst, the region the set-up below selects; for provider nwz,
            // the toolbar title checked later reads nwzonline.de.
            var place = new JObject { ["title"] = "Graftwerk", ["category"] = "Museum", ["provider"] = "nwz", ["link"] = AppServices.Backend.BaseUrl + "contact/hotlines",
                ["street"] = "Lange Straße 1", ["zip"] = "27749", ["city"] = "Delmenhorst", ["regions"] = new JArray("Delmenhorst") };
            live.Add(place);
            try
            {
                // The region is set on a pool thread and waited for inside the set-up, so the
                // region screen opens on Delmenhorst.
                var region = FromDrawer<RegionActivity>(SideMenuResources.RegioAktuell, () => Task.Run(() => DependencyService.Get<IRegionService>().SetRegionForNameAsync("Delmenhorst")).Wait());
                region.FindViewById<BottomNavigationView>(Resource.Id.bottombar).SelectedItemId = Resource.Id.tab_destinations;
                Idle();
                // Single fails if Graftwerk is listed zero times or more than once; the ?. skips
                // holders whose item view has no title view.
                Tap(region.FindViewById<RecyclerView>(Resource.Id.list).Holders.Single(h => h.ItemView.FindViewById<TextView>(Resource.Id.title)?.Text == "Graftwerk").ItemView);
            }
            finally { place.Remove(); }
            // The place was already removed in finally, even if navigation failed, so other tests
            // see the original list; the web view opened before removal is still checked here.
            var web = Assert.IsType<AppWebView>(AndroidHost.Front);
            var view = web.FindViewById<WebView>(Resource.Id.webview);
            Assert.Equal((AppServices.Backend.BaseUrl + "contact/hotlines", "Hotlines"), (view.Url, view.Title)); // fetched from the backend
            Assert.Equal("nwzonline.de", web.FindViewById<TextView>(Resource.Id.toolbarTitle).Text);

            var share = Assert.IsType<ShareActionProvider>(MenuItemCompat.GetActionProvider(web.BuildOptionsMenu().FindItem(Resource.Id.menuWebShareButton)));
            Assert.Equal((Intent.ActionSend, "Hotlines"), (share.ShareIntent.Action, share.ShareIntent.GetStringExtra(Intent.ExtraSubject)));
            // Expected share text: title, link, an empty line, then street, zip and city;
            // StartsWith allows more text after the address.
            Assert.StartsWith("Graftwerk\n" + AppServices.Backend.BaseUrl + "contact/hotlines\n\nLange Straße 1, 27749 Delmenhorst", share.ShareIntent.GetStringExtra(Intent.ExtraText));
            share.SelectTarget(share.ShareIntent);
            Assert.Same(share.ShareIntent, Context.StartedActivities.Last());
        }

        [Fact]
        public void AnUnknownPlaceInTheMapSearchShowsAnErrorSheetThatClosesOnTap()
        {
            var map = FromDrawer<OnTheRoadActivity>(SideMenuResources.Unterwegs);
            // The menu item with id 111 must open the FilterSearchSheet, as the assertion after
            // Idle checks.
            map.PerformOptionsItemSelected(map.BuildOptionsMenu().FindItem(111));
            Idle();
            var search = Assert.IsType<FilterSearchSheet>(AndroidHost.Front);
            search.FindViewById<EditText>(Resource.Id.address).Text = "Nirgendwo 1";
            Tap(search.FindViewById(Resource.Id.search_button));
            var sheet = Assert.IsType<AlertSheet>(AndroidHost.Front);
            Assert.Equal((OnTheRoadResources.SearchDidFailAlertHeader, OnTheRoadResources.SearchDidFailAlertBody),
                (sheet.FindViewById<TextView>(Resource.Id.headline).Text, sheet.FindViewById<TextView>(Resource.Id.message).Text));
            // The cast expects a plain ColorDrawable as the card background and throws otherwise;
            // its color must be the theme's error color.
            Assert.Equal(Colors.Error.ToAndroid(), ((ColorDrawable)sheet.FindViewById(Resource.Id.card).Background).Color);
            // Tapping the dimmed area outside the card closes the alert and leaves the same search
            // sheet in front.
            Tap(sheet.FindViewById(Resource.Id.dimLayout));
            Assert.True(sheet.IsDestroyed);
            Assert.Same(search, AndroidHost.Front);
        }
    }
}
