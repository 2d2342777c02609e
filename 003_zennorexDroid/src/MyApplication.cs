using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using zennorex.Core;
using Xamarin.Forms;
using Application = Android.App.Application;

namespace zennorex.Droid
{
    /// <summary>
    /// Process-wide setup, plus tracking of the current activity for plugins such as the
    /// geolocator.
    /// </summary>
    [Application]
    public class MyApplication : Application, Application.IActivityLifecycleCallbacks
    {

        protected MyApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override void OnCreate()
        {
            base.OnCreate();

            RegisterActivityLifecycleCallbacks(this);

            StartPushService();
            // The SQLite provider has to be registered before any database is opened.
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_e_sqlite3());
            // Forms must be initialised before DependencyService is used, which LoadRegions does
            // on the next line.
            Xamarin.Forms.Forms.Init(this, null);
            LoadRegions();
        }

        /// <summary>
        /// Starts the notification service directly and cancels any alarm that used the same
        /// PendingIntent, so the service does not start a second time from an alarm.
        /// </summary>
        public static void StartPushService()
        {
            Application.Context.StartService(new Intent(Application.Context, typeof(Services.LocalNotifications.NotificationsService)));
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
            {
                PendingIntent pending = PendingIntent.GetService(Application.Context, 0, new Intent(Application.Context, typeof(Services.LocalNotifications.NotificationsService)), 0);
                AlarmManager alarm = (AlarmManager)Application.Context.GetSystemService(Context.AlarmService);
                alarm.Cancel(pending);
            }
        }

        public static void StopPushService()
        {
            Application.Context.StopService(new Intent(Application.Context, typeof(Services.LocalNotifications.NotificationsService)));
            PendingIntent pending = PendingIntent.GetService(Application.Context, 0, new Intent(Application.Context, typeof(Services.LocalNotifications.NotificationsService)), 0);
            AlarmManager alarm = (AlarmManager)Application.Context.GetSystemService(Context.AlarmService);
            alarm.Cancel(pending);
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            UnregisterActivityLifecycleCallbacks(this);
        }

        /// <summary>
        /// async void: the region import runs in the background after startup, and an exception
        /// from it is not observed here.
        /// </summary>
        private async void LoadRegions()
        {
            await DependencyService.Get<zennorex.Core.Services.RegionService.IRegionService>().ImportRegions(Assets.Open(zennorex.Core.Services.RegionService.RegionService.REGION_FILE));
        }

        /// <summary>
        /// Created, started and resumed all overwrite Current, so the latest activity is always the
        /// one registered.
        /// </summary>
        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityDestroyed(Activity activity)
        {
            // Usually, we would nullify that here, but we can't know if somebody only put their own activity into Current when this earlier activity
            // has been destroyed before the new one has been created.
        }

        public void OnActivityPaused(Activity activity)
        {
            // Equally delicate; some activities might be called onPause when the new one has not yet been resumed. That should not lead to a nullification.
        }

        public void OnActivityResumed(Activity activity)
        {
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
            // Nothing to do here
        }

        public void OnActivityStarted(Activity activity)
        {
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityStopped(Activity activity)
        {
            // Again, fragile because onStart and onStop don't behave absolutely any intuitive.
        }

    }
}
