/*
 * Launches the app twice on the Android host. The first launch must show only the onboarding tour,
 * and skipping the tour must record it as done and destroy it. The second launch must show only
 * the start screen, with its start and drawer fragments resumed and the content view visible. The
 * finally block stops the host even when an assertion fails.
 */
using System.IO;
using System.Linq;
using Android.App;
using Android.Widget;
using Xunit;
using zennorex.Droid;
using zennorex.Droid.Ui.Base;
using zennorex.Droid.Ui.Onboarding;
using zennorex.Droid.Ui.Start;

namespace zennorex.Tests
{
    /// <summary>The start on the Android host stand-in. In the database collection: the launch imports the regions into the same database.</summary>
    [Collection("Database")]
    public class StartTests
    {
        [Fact]
        public void FirstLaunchShowsTheTourAndLaterLaunchesTheStartScreenWithItsDrawer()
        {
            Assert.NotNull(TestEnvironment.DataDir);
            // This relies on a fresh data folder in which the tour has not yet been recorded as
            // done.
            Assert.False(Core.Settings.AppTourCompleted);
            var app = typeof(MyApplication).Assembly;
            var appDir = Path.GetDirectoryName(app.Location);
            try
            {
                AndroidHost.Launch(appDir, app);
                Assert.True(AndroidHost.RunUntilIdle());
                var tour = Assert.IsType<OnboardingActivity>(Assert.Single(AndroidHost.Stack));
                tour.FindViewById<Button>(Resource.Id.skip_button).PerformClick();
                Assert.True(AndroidHost.RunUntilIdle());
                Assert.True(Core.Settings.AppTourCompleted);
                Assert.True(tour.IsDestroyed);
                AndroidHost.Stop();

                AndroidHost.Launch(appDir, app);
                Assert.True(AndroidHost.RunUntilIdle());
                var start = Assert.IsType<StartActivity>(Assert.Single(AndroidHost.Stack));
                Assert.True(start.FragmentManager.Fragments.OfType<StartFragment>().Single().IsResumed);
                Assert.True(start.FragmentManager.FindFragmentByTag<DrawerFragment>("drawer").IsResumed);
                Assert.Contains(AndroidHost.VisibleViews(start), v => v.Id == Resource.Id.content);
            }
            finally { AndroidHost.Stop(); }
        }
    }
}
