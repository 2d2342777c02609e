/*
 * Covers "Regio aktuell": events and destinations, the filter sheet, choosing a region from the
 * device's location, the garbage form and calendar, and garbage reminders. Region starts the app,
 * stores a region through IRegionService, opens the screen from the drawer and always stops the
 * app afterwards. WithMarkets adds 35 events to the live data for one test and removes them
 * afterwards. Expected titles come from the backend data, filtered by region and category.
 * Reminder tests read the notification DAO, the alarm manager and the notification manager, so
 * they depend on saved settings such as the onboarding flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Webkit;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using DependencyService = Xamarin.Forms.DependencyService;
using Xunit;
using zennorex.Core;
using zennorex.Core.Extensions;
using zennorex.Core.Model.Garbage;
using zennorex.Core.Models.Notification;
using zennorex.Core.Resources;
using zennorex.Core.Services.Database.Dao;
using zennorex.Core.Services.RegionService;
using zennorex.Droid;
using zennorex.Droid.Events;
using zennorex.Droid.LocalNotifications;
using zennorex.Droid.Ui.Base;
using Fragment = Android.App.Fragment;
using static zennorex.Tests.Screens;

namespace zennorex.Tests
{
    /// <summary>"Regio aktuell" (events, destinations, the filter sheet, the garbage calendar and its reminders), opened from the drawer.</summary>
    [Collection("Database")]
    public class RegionGarbageScreenTests
    {
        /// <summary>
        /// Region names as the region service and the backend data use them.
        /// </summary>
        const string Oldenburg = "Oldenburg Stadt", Delmenhorst = "Delmenhorst";
        static T Get<T>() where T : class => DependencyService.Get<T>();

        /// <summary>Launches the app (tour done) in the region (null: none chosen yet), taps "Regio aktuell" in the drawer and runs the job.</summary>
        static void Region(string region, Action<RegionActivity> job)
        {
            try
            {
                Screens.Start();
                // A null region stores the supra-regional one. The call runs on a pool thread and
                // is waited for.
                Task.Run(() => Get<IRegionService>().SetRegionForNameAsync(region ?? "Überregional (Deutschland)")).Wait();
                // With no region given, the chosen flag is cleared, so the screen behaves as if
                // the user had not picked one yet.
                if (region == null) Settings.RegionSelected = false;
                job(Assert.IsType<RegionActivity>(Screens.DrawerEntry(SideMenuResources.RegioAktuell)));
            }
            finally { Screens.Stop(); }
        }

        /// <summary>Runs the job while the backend lists 35 more markets in Delmenhorst (two pages), each linking to a page of the backend.</summary>
        static void WithMarkets(Action job)
        {
            // The added events go into the live "regio" events array the backend serves.
            var live = (JArray)AppServices.LiveData["regio"]["events"];
            // Titles are padded to two digits. The start day is n % 28 + 1, so it stays within 1
            // to 28: n = 1 gives day 02, n = 27 gives day 28 and n = 28 gives day 01.
            var added = Enumerable.Range(1, 35).Select(n => new JObject
            {
                ["title"] = $"Wochenmarkt {n:00}", ["category"] = "Markets", ["provider"] = "nwzevents", ["link"] = AppServices.Backend.BaseUrl + "contact/help",
                ["city"] = "Delmenhorst", ["startDate"] = $"2030-01-{n % 28 + 1:00} 08:00:00", ["regions"] = new JArray(Delmenhorst)
            }).ToList();
            added.ForEach(live.Add);
            // The added objects are removed even if the job fails, so other tests see the original
            // events.
            try { job(); } finally { added.ForEach(o => o.Remove()); }
        }

        static Fragment Content(Activity a) => a.FragmentManager.FindFragmentByTag("content");
        static RecyclerView List(Activity a) => a.FindViewById<RecyclerView>(Resource.Id.list);
        /// <summary>
        /// Holders with no title view, or with a null title, are dropped.
        /// </summary>
        static List<string> Titles(RecyclerView list) => list.Holders.Select(h => h.ItemView.FindViewById<TextView>(Resource.Id.title)?.Text).Where(t => t != null).ToList();
        /// <summary>The backend's titles of a kind for a region (its own and the supra-regional ones), in the backend's order.</summary>
        static List<string> Expected(string kind, string region, string category = null) => AppServices.Backend.Data["regio"][kind]
            .Where(i => i["regions"].Values<string>().Any(r => r == region || r == "Überregional (Deutschland)") && (category == null || (string)i["category"] == category))
            .OrderBy(i => (string)(kind == "events" ? i["startDate"] : i["title"])).Select(i => (string)i["title"]).ToList();
        /// <summary>
        /// Selecting a bottom-bar item swaps the content fragment. Idle lets that swap finish.
        /// </summary>
        static void Tap(Activity a, int barItem) { a.FindViewById<BottomNavigationView>(Resource.Id.bottombar).SelectedItemId = barItem; Idle(); }

        [Fact]
        public void EventsLoadPageByPageWhileScrollingAndDestinationsHaveTheirTab() => WithMarkets(() => Region(Delmenhorst, a =>
        {
            Assert.IsType<EventsFragment>(Content(a));
            var list = List(a);
            var all = Expected("events", Delmenhorst);
            // 37 titles means the backend has two of its own events for Delmenhorst or
            // supra-regional, besides the 35 added ones.
            Assert.Equal(37, all.Count);
            // The first page shows 30 titles. Scrolling to the last row loads the remaining 7.
            Assert.Equal(all.Take(30), Titles(list));
            list.GetLayoutManager().ScrollToPosition(list.GetAdapter().ItemCount - 1);
            Idle();
            Assert.Equal(all, Titles(list));
            Tap(a, Resource.Id.tab_destinations);
            Assert.IsType<DestinationsFragment>(Content(a));
            // The destinations tab lists the region's locations, sorted by title.
            Assert.Equal(Expected("locations", Delmenhorst), Titles(List(a)));
        }));

        [Fact]
        public void TheFilterSheetChoosesRegionAndCategoriesForTheList() => Region(Delmenhorst, a =>
        {
            // The search item opens the leisure filter sheet.
            a.PerformOptionsItemSelected(a.BuildOptionsMenu().FindItem(Resource.Id.menuItemSearch));
            Idle();
            var sheet = Assert.IsType<LeisureFilterSheet>(AndroidHost.Front);
            var spinner = sheet.FindViewById<Spinner>(Resource.Id.region_spinner);
            // The spinner starts on the stored region.
            Assert.Equal(Delmenhorst, spinner.SelectedItem.ToString());
            // Single finds the index of the Oldenburg entry and throws if it is missing or listed
            // twice.
            spinner.SetSelection(Enumerable.Range(0, spinner.Count).Single(i => spinner.Adapter.GetItem(i).ToString() == Oldenburg));
            var rows = sheet.FindViewById<RecyclerView>(Resource.Id.list);
            foreach (var label in new[] { RegioResources.CategoryAll, RegioResources.CategoryMarkets, RegioResources.CategoryConcerts })
            {
                // Each tap goes to the row whose checkbox has that label, and the test waits for
                // the change after every tap.
                rows.Holders.Single(h => h.ItemView.FindViewById<CheckBox>(Resource.Id.checkbox).Text == label).ItemView.PerformClick();
                Idle();
            }
            var ticked = rows.Holders.Select(h => h.ItemView.FindViewById<CheckBox>(Resource.Id.checkbox)).Where(c => c.Checked).Select(c => c.Text);
            // After the three taps, "All" is unticked and only Concerts and Markets are ticked,
            // read in row order.
            Assert.Equal(new[] { RegioResources.CategoryConcerts, RegioResources.CategoryMarkets }, ticked);
            sheet.FindViewById(Resource.Id.close).PerformClick();
            Idle();
            Assert.Same(a, AndroidHost.Front);
            // Both sides are sorted, because the screen mixes the two categories while Expected
            // lists them one after the other.
            Assert.Equal(Expected("events", Oldenburg, "Concerts").Concat(Expected("events", Oldenburg, "Markets")).OrderBy(t => t), Titles(List(a)).OrderBy(t => t));
        });

        [Fact]
        public void TappingAnEventOpensItsPageInTheAppsBrowser() => WithMarkets(() => Region(Delmenhorst, a =>
        {
            // The added market's link points to the backend's help page.
            List(a).Holders.First(h => h.ItemView.FindViewById<TextView>(Resource.Id.title)?.Text == "Wochenmarkt 01").ItemView.PerformClick();
            Idle();
            // The event opens in the app's own web view, not in an outside browser.
            var web = Assert.IsType<AppWebView>(AndroidHost.Front);
            var view = web.FindViewById<WebView>(Resource.Id.webview);
            Assert.Equal(AppServices.Backend.BaseUrl + "contact/help", view.Url);
            Assert.Equal("Hilfe", view.Title); // fetched from the backend
            Assert.Equal("events.nwzonline.de", web.FindViewById<TextView>(Resource.Id.toolbarTitle).Text);
        }));

        [Fact]
        public void TheZipOfTheLocationChoosesTheRegionAndTheScreenFollows()
        {
            // The device is in Oldenburg; the geocoder's places file gives the zip of the nearest place.
            GeolocatorImplementation.Position = new Position(53.1390, 8.2140);
            // The finally block clears the fake position, so later tests run without a location.
            try
            {
                Region(null, a =>
                {
                    // The user allows the location when asked.
                    foreach (var r in a.PermissionRequests.ToList()) a.OnRequestPermissionsResult(r.Key, r.Value, r.Value.Select(_ => Permission.Granted).ToArray());
                    // Once permission is granted, the location is turned into a region and stored.
                    Idle();
                    Assert.Equal(Oldenburg, Settings.Region);
                    Assert.True(Settings.RegionSelected);
                    // The region's garbage tab appears with its settings.
                    Assert.NotNull(a.FindViewById<BottomNavigationView>(Resource.Id.bottombar).Menu.FindItem(Resource.Id.tab_garbage));
                    Assert.IsType<GarbageFragment>(Content(a));
                    // No region alert may be showing, because a region was found from the
                    // location.
                    Assert.DoesNotContain(Dialog.Shown, d => d.IsShowing && (d as AlertDialog)?.Message == OnTheRoadResources.RegionAlertBody);
                });
            }
            finally { GeolocatorImplementation.Position = null; }
        }

        [Fact]
        public void SavedGarbageSettingsShowTheMonthsCollectionsAndScheduleTheReminders()
        {
            var dao = Get<IGarbageDao>();
            // The saved model is reset to no garbage types, keeping its ID so the row is updated.
            dao.UpdateGarbageViewModel(new GarbageViewModel { ID = dao.GetGarbageViewModel().ID, selectedGarbageTypes = new List<string>() });
            // With onboarding not done, the screen opens the garbage form rather than the
            // calendar.
            Settings.GarbageOnboardingCompleted = false;
            Region(Oldenburg, a =>
            {
                var form = Assert.IsType<GarbageFragment>(Content(a)).View;
                form.FindViewById<EditText>(Resource.Id.street_search_autocomplete).Text = "Poststraße";
                Idle();
                form.FindViewById<Spinner>(Resource.Id.housenumber_spinner).SetSelection(14); // number 15, area OL-2
                Idle();
                foreach (var id in new[] { Resource.Id.switch_biowaste, Resource.Id.switch_rest_waste, Resource.Id.send_message_evening_before }) form.FindViewById(id).PerformClick();
                Idle();
                // Sending saves the model, marks onboarding done and switches the content to the
                // calendar.
                form.FindViewById(Resource.Id.button_send).PerformClick();
                Idle();

                var model = dao.GetGarbageViewModel();
                Assert.Equal(("Poststraße", "15", "OL-2", true, false), (model.SelectedStreet, model.SelectedHouseNumber, model.SelectedAreaUid, model.EveningNotification, model.MorningNotification));
                Assert.Equal(new[] { "Biowaste", "Residualwaste" }, model.selectedGarbageTypes.OrderBy(t => t));
                Assert.True(Settings.GarbageOnboardingCompleted);
                var calendar = Assert.IsType<GarbageCalendarFragment>(Content(a)).View;

                // This month's collections of area OL-2 for residual waste (36) and biowaste (37), each with its type's icon.
                var now = DateTime.Now;
                // Each matching rule gives 200 dates, starting at "first" and stepping "every"
                // days. With every = 14, k = 0, 1, 2 gives first, first plus 14 and first plus 28
                // days.
                var collections = AppServices.Backend.Data["garbage"][Oldenburg]["areas"]["OL-2"].Where(r => (string)r["type"] == "36" || (string)r["type"] == "37")
                    .SelectMany(r => Enumerable.Range(0, 200).Select(k => DateTime.Parse((string)r["first"]).AddDays(k * (int)r["every"]))).ToList();
                // Distinct merges a day that both kinds share into one row.
                var days = collections.Where(d => d.Year == now.Year && d.Month == now.Month).Distinct().OrderBy(d => d).ToList();
                var rows = calendar.FindViewById<RecyclerView>(Resource.Id.date_container).Holders;
                Assert.Equal(days.Select(d => new GarbageDate { Date = d }.DateString), rows.Select(h => h.ItemView.FindViewById<TextView>(Resource.Id.datetext).Text));
                // Each date row here shows exactly one type icon.
                Assert.All(rows, h => Assert.Equal(1, h.ItemView.FindViewById<LinearLayout>(Resource.Id.imageContainer).ChildCount));

                // Evening reminders (18:00 the day before) are stored and each has its alarm.
                var reminders = Get<INotificationModelDao>().getNotificationModels().Where(n => n.Type == LocalNotificationType.Garbage).ToList();
                // A collection at midnight minus six hours is 18:00 the day before. Only reminders
                // still in the future are required.
                Assert.All(days.Where(d => d.AddHours(-6) > now), d => Assert.Contains(reminders, n => n.date == d.AddHours(-6) && n.title == RegioResources.NotificationsTitleEvening));
                // Only the chosen kinds: no reminder on a paper day, none naming the yellow sack collected with the residual waste.
                Assert.All(reminders, n => Assert.Contains(n.date.AddHours(6), collections));
                Assert.All(reminders, n => Assert.DoesNotContain(RegioResources.GarbageTypeYellowsack, n.description));
                var alarms = ((AlarmManager)a.GetSystemService(Context.AlarmService)).Alarms;
                // Each reminder has an alarm whose intent carries its ID and whose trigger time
                // equals its date in milliseconds.
                Assert.All(reminders, n => Assert.Contains(alarms, x => x.Operation.Intent.GetIntExtra(AlarmReceiver.EXTRA_ID, -1) == n.ID && x.TriggerAtMillis == n.date.Millis()));
            });
        }

        [Fact]
        public void AFiredGarbageAlarmPostsItsNotificationWhichOpensTheGarbageTab() => Region(Oldenburg, a =>
        {
            var when = DateTime.Now.AddDays(2);
            // Schedules a garbage notification two days ahead, which stores a model and sets an
            // alarm.
            LocalNotifications.SendLocalNotification(a, "Abfuhr", "Morgen wird die Biotonne geleert.", when, LocalNotificationType.Garbage, "");
            // Last picks the newest alarm with that trigger time.
            var alarm = ((AlarmManager)a.GetSystemService(Context.AlarmService)).Alarms.Last(x => x.TriggerAtMillis == when.Millis());
            int id = alarm.Operation.Intent.GetIntExtra(AlarmReceiver.EXTRA_ID, -1);
            // Sending the pending intent acts as if the alarm had fired.
            alarm.Operation.Send();
            Idle();
            // The notification is posted under the alarm's ID with the given title and text.
            var shown = ((NotificationManager)a.GetSystemService(Context.NotificationService)).Active[id];
            Assert.Equal(("Abfuhr", "Morgen wird die Biotonne geleert."), (shown.ContentTitle, shown.ContentText));
            // Once posted, the stored model with that ID is gone.
            Assert.DoesNotContain(Get<INotificationModelDao>().getNotificationModels(), n => n.ID == id);
            // Tapping the notification opens a new RegionActivity with the garbage tab checked.
            shown.ContentIntent.Send();
            Idle();
            var region = Assert.IsType<RegionActivity>(AndroidHost.Front);
            Assert.NotSame(a, region);
            Assert.True(region.FindViewById<BottomNavigationView>(Resource.Id.bottombar).Menu.FindItem(Resource.Id.tab_garbage).IsChecked);
            // Which fragment shows depends on the onboarding flag: the calendar if onboarding is
            // done, the form otherwise.
            Assert.IsType(Settings.GarbageOnboardingCompleted ? typeof(GarbageCalendarFragment) : typeof(GarbageFragment), Content(region));
        });
    }
}
