using System.IO;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Xunit;
using zennorex.Core;
using zennorex.Droid;
using zennorex.Droid.Ui.Start;

namespace zennorex.Tests
{
    /// <summary>The app on the Android host stand-in as a user drives it: launched as Android does, with the tour done.</summary>
    public static class Screens
    {
        static bool? tourBefore;

        public static void Idle() => Assert.True(AndroidHost.RunUntilIdle());
        public static void Tap(View v) { v.PerformClick(); Idle(); }

        /// <summary>Launches the app with the tour already done and returns the start screen.</summary>
        public static StartActivity Start()
        {
            tourBefore = tourBefore ?? Settings.AppTourCompleted;
            Settings.AppTourCompleted = true;
            var app = typeof(MyApplication).Assembly;
            AndroidHost.Launch(Path.GetDirectoryName(app.Location), app);
            Idle();
            return Assert.IsType<StartActivity>(AndroidHost.Front);
        }

        /// <summary>Taps the drawer entry with this title on the front activity and returns the activity in front then.</summary>
        public static Activity DrawerEntry(string title)
        {
            var drawer = AndroidHost.Front.FindViewById<ListView>(Resource.Id.drawerList);
            int i = Enumerable.Range(0, drawer.ChildCount).Single(n => drawer.GetChildAt(n).FindViewById<TextView>(Resource.Id.title).Text == title);
            drawer.PerformItemClick(drawer.GetChildAt(i), i, i);
            Idle();
            return AndroidHost.Front;
        }

        /// <summary>Takes the app down and puts the tour setting back.</summary>
        public static void Stop()
        {
            AndroidHost.Stop();
            if (tourBefore.HasValue) Settings.AppTourCompleted = tourBefore.Value;
            tourBefore = null;
        }
    }
}
