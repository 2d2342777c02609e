/*
 * Drives the tips screen end to end. Tricks starts the app, opens the "Mein ..." hub from the
 * drawer, taps its tricks tile and always stops the app afterwards. The single test rebuilds the
 * expected list from the first playlist of the backend's YouTube data, newest first. It then opens
 * a video's details, checks its player and share link, and goes back to the list.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Widget;
using Com.Google.Android.Youtube.Player;
using Xunit;
using zennorex.Core.Resources;
using zennorex.Droid;
using zennorex.Droid.Tricks;
using static zennorex.Tests.Screens;

namespace zennorex.Tests
{
    /// <summary>The energy tips videos: the list from the video API, a video's details with its player and its share link.</summary>
    [Collection("Database")]
    public class EnergyTricksScreenTests
    {
        /// <summary>Launches the app (tour done) and opens the tips through the drawer's "Mein ..." hub and its tricks tile.</summary>
        static void Tricks(Action<ObnoNoTricksActivity> job)
        {
            // The finally block stops the app even when a step or assertion throws, so the next
            // test in the shared collection starts fresh.
            try
            {
                Start();
                // DrawerEntry yields the activity the drawer opened; it must be the hub, whose
                // tricks tile is then tapped.
                Tap(Assert.IsType<ObnoNoActivity>(DrawerEntry(SideMenuResources.Mein_SELLALIX)).FindViewById(Resource.Id.tricks));
                job(Assert.IsType<ObnoNoTricksActivity>(AndroidHost.Front));
            }
            finally { Screens.Stop(); }
        }

        [Fact]
        public void TheListShowsThePlaylistAndATappedVideoShowsItsDetailsPlayerAndShareLink() => Tricks(a =>
        {
            var yt = AppServices.Backend.Data["youtube"];
            // Playlist ids are mapped to their video objects; Single throws if an id is missing or
            // listed twice. Newest first matches the screen's order.
            var videos = yt["playlists"][0]["videos"].Select(id => yt["videos"].Single(v => v["id"].Equals(id))).OrderByDescending(v => (DateTime)v["publishedAt"]).ToList();
            var list = a.FindViewById<RecyclerView>(Resource.Id.list);
            string[] Titles() => list.Holders.Select(h => h.ItemView.FindViewById<TextView>(Resource.Id.title).Text).ToArray();
            // Row 0 holds the channel description, so video i sits at holder i + 1.
            Assert.Equal(new[] { StringResources.YoutubeChannelDescription }.Concat(videos.Select(v => (string)v["title"])), Titles());

            list.Holders[2].ItemView.PerformClick();
            Idle();
            var details = Assert.IsType<EnergyTricksDetailsFragment>(a.FragmentManager.FindFragmentByTag("details"));
            var video = videos[1];
            Assert.Equal((string)video["title"], details.View.FindViewById<TextView>(Resource.Id.title).Text);
            Assert.Equal((string)video["description"], details.View.FindViewById<TextView>(Resource.Id.description).Text);
            Assert.Equal((string)video["id"], details.ChildFragmentManager.FindFragmentByTag<YouTubePlayerFragment>("yt").Player.CuedVideoId);

            var share = (ShareActionProvider)Android.Support.V4.View.MenuItemCompat.GetActionProvider(a.BuildOptionsMenu().FindItem(Resource.Id.menu_item_share));
            // Choosing a target sends the provider's intent, which shows up as the last started
            // activity.
            share.SelectTarget(share.ShareIntent);
            var sent = Context.StartedActivities.Last();
            Assert.Equal(Intent.ActionSend, sent.Action);
            Assert.Equal("https://youtu.be/" + video["id"], sent.GetStringExtra(Intent.ExtraText));

            // Back removes the details fragment but leaves the same activity in front.
            AndroidHost.PressBack();
            Idle();
            Assert.Same(a, AndroidHost.Front);
            // The view is fetched again after the fragment change before its rows are counted.
            list = a.FindViewById<RecyclerView>(Resource.Id.list);
            Assert.Equal(videos.Count + 1, Titles().Length);
        });
    }
}
