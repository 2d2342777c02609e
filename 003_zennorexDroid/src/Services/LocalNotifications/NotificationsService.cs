/*
 * An Android service with no work of its own that stays running once started.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Graphics;
using zennorex.Droid;

namespace zennorex.Droid.Services.LocalNotifications
{
    [Service]
    public class NotificationsService : Service
    {
        public override void OnCreate()
        {
            base.OnCreate();
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // Sticky makes Android recreate the service after killing it.
            return StartCommandResult.Sticky;
        }

        public override IBinder OnBind(Intent intent)
        {
            // Returning null means clients cannot bind; the service runs only when started.
            return null;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
