/*
 * Drives the imprint and settings screens in the Android host: each test starts the app, taps a
 * drawer icon and checks the activity in front, with Screens.Stop in a finally so a failing
 * assertion still shuts the app down. Expected text comes from the backend's imprint data and from
 * the app's own assets and manifest. Settings and live data the tests change are saved first and
 * restored in a finally, because the Database collection shares them with other tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.App;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Xunit;
using zennorex.Core;
using zennorex.Core.Resources;
using zennorex.Droid;

namespace zennorex.Tests
{
    /// <summary>The imprint and the settings, opened from the drawer's info and settings icons.</summary>
    [Collection("Database")]
    public class ImprintSettingsScreenTests
    {
        /// <summary>Launches the app (tour already done), taps the drawer's icon and runs the job on the activity it opens.</summary>
        static void FromDrawerIcon<T>(int icon, Action<T> job) where T : Activity
        {
            try
            {
                Screens.Start();
                Screens.Tap(AndroidHost.Front.FindViewById(icon));
                // Assert.IsType both checks the front activity's type and returns it cast, so the
                // job runs on the typed screen.
                job(Assert.IsType<T>(AndroidHost.Front));
            }
            finally { Screens.Stop(); }
        }

        [Fact]
        public void TheInfoIconShowsTheImprintOfTheBackend()
        {
            FromDrawerIcon<ImprintActivity>(Resource.Id.infoButton, a =>
            {
                var imprint = a.FindViewById<LinearLayout>(Resource.Id.imprint);
                Assert.True(imprint.IsShown);
                // Each heading of the first node, followed by its lines (HTML reduced to text, <br/> breaking the line).
                var expected = AppServices.Backend.Data["imprint"]["nodes"][0]["Lines"].SelectMany(h => new[] { (string)h["Text"] }
                    .Concat(h["Lines"].Select(l => Regex.Replace(((string)l["Text"]).Replace("<br/>", "\n"), "<[^>]+>", "")))).ToList();
                // Every child is cast to TextView, so the layout must hold nothing but text views.
                var views = Enumerable.Range(0, imprint.ChildCount).Select(i => (TextView)imprint.GetChildAt(i)).ToList();
                Assert.Equal(expected, views.Select(v => v.Text));
                // A line with a placeholder links it.
                var web = (Android.Text.SpannedString)views.Single(v => v.Text.StartsWith("Web:")).TextFormatted;
                // The span's Links maps the placeholder word to the full address it opens.
                Assert.Equal("https://energy-provider.example", web.Links.Single(l => l.Key == "energy-provider.example").Value);
            });

            // A notice published without headings leaves the screen empty.
            var (published, stored, stamp) = (AppServices.LiveData["imprint"], Settings.Imprint, Settings.ImprintTimestamp);
            // With an empty nodes array there are no headings, so nothing is rendered.
            AppServices.LiveData["imprint"] = new JObject { ["modified"] = "2026-01-01T00:00:00Z", ["nodes"] = new JArray() };
            try { FromDrawerIcon<ImprintActivity>(Resource.Id.infoButton, a => Assert.Equal(0, a.FindViewById<LinearLayout>(Resource.Id.imprint).ChildCount)); }
            finally { AppServices.LiveData["imprint"] = published; (Settings.Imprint, Settings.ImprintTimestamp) = (stored, stamp); }
        }

        [Fact]
        public void TheSettingsIconChoosesTheRegionSwitchesNotificationsAndShowsTheVersion()
        {
            // All four settings are saved so the finally restores them whatever the test changes.
            var (region, key, selected, notify) = (Settings.Region, Settings.RegionPrimaryKey, Settings.RegionSelected, Settings.AndroidNotification);
            // Notifications start on, so the checkbox must open checked.
            Settings.AndroidNotification = true;
            try
            {
                FromDrawerIcon<SettingsActivity>(Resource.Id.settingsButton, a =>
                {
                    // The hidden loading bar shows the region list has already loaded.
                    Assert.False(a.FindViewById(Resource.Id.Settings_LoadingBar).IsShown);
                    var spinner = a.FindViewById<Spinner>(Resource.Id.RegionSpinner);
                    // Region names are the first semicolon-separated field of each line after the
                    // header, sorted, and the spinner must list them in exactly that order.
                    var names = File.ReadLines(Path.Combine(Path.GetDirectoryName(typeof(MyApplication).Assembly.Location), "Assets", "regionLatLng.csv"))
                        .Skip(1).Select(l => l.Split(';')[0]).OrderBy(n => n).ToList();
                    Assert.Equal(names, Enumerable.Range(0, spinner.Count).Select(i => spinner.Adapter.GetItem(i).ToString()));
                    var opened = spinner.SelectedItem.ToString();
                    Assert.Equal(Settings.Region, opened);
                    // RunUntilIdle lets the selection callback run, and that callback saves the
                    // region and marks a region as chosen.
                    spinner.SetSelection(names.IndexOf("Delmenhorst"));
                    Assert.True(AndroidHost.RunUntilIdle());
                    Assert.Equal(("Delmenhorst", true), (Settings.Region, Settings.RegionSelected));
                    // Going back to the region the screen opened with saves that one again.
                    spinner.SetSelection(names.IndexOf(opened));
                    Assert.True(AndroidHost.RunUntilIdle());
                    Assert.Equal(opened, Settings.Region);

                    var box = a.FindViewById<CompoundButton>(Resource.Id.notificationCheckbox);
                    Assert.True(box.Checked);
                    // Clicking the checked box turns notifications off in the settings straight
                    // away.
                    box.PerformClick();
                    Assert.False(Settings.AndroidNotification);

                    var manifest = XDocument.Load(Path.Combine(Path.GetDirectoryName(typeof(MyApplication).Assembly.Location), "Properties", "AndroidManifest.xml")).Root;
                    // The version is the manifest's android:versionName, shown after the Version
                    // label.
                    var version = (string)manifest.Attribute(XName.Get("versionName", "http://schemas.android.com/apk/res/android"));
                    Assert.Equal(SettingsResources.Version + ": " + version, a.FindViewById<TextView>(Resource.Id.VersionView).Text);
                });
            }
            finally { (Settings.Region, Settings.RegionPrimaryKey, Settings.RegionSelected, Settings.AndroidNotification) = (region, key, selected, notify); }
        }
    }
}
