/*
 * Launcher activity that starts crash and analytics reporting, then forwards to onboarding or the
 * start screen and closes itself.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Microsoft.Azure.Mobile;
using Microsoft.Azure.Mobile.Analytics;
using Microsoft.Azure.Mobile.Crashes;
using zennorex.Droid.Ui.Onboarding;
using zennorex.Droid.Ui.Start;

namespace zennorex.Droid.Ui
{
    [Activity(MainLauncher = true, Icon = "@drawable/icon", Theme = "@style/MyTheme.BrandedLaunch")]
    public class MainActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            MobileCenter.Start("YOUR_MOBILE_CENTER_APP_SECRET",
                   typeof(Analytics), typeof(Crashes));

            // Users who have finished the app tour go straight to StartActivity; everyone else
            // sees OnboardingActivity first.
            if (Core.Settings.AppTourCompleted) {
                StartActivity(typeof(StartActivity));
            } else
            {
                StartActivity(typeof(OnboardingActivity));
            }

            // Finishing removes this launcher from the back stack, so Back from the next screen
            // does not return here.
            Finish();
        }
    }
}
