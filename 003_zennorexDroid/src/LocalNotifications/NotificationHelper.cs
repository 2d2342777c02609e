/*
 * Builds and posts one system notification from plain values, keyed by id, so posting again with
 * the same id replaces the earlier notification.
 */
using Android.App;
using Android.Content;
using Android.Support.V7.App;
using System;
using zennorex.Core.Extensions;

namespace zennorex.Droid.LocalNotifications
{
	public class NotificationHelper
	{
		public static void FireNotification(Context context, int id, String title, String description, DateTime date, PendingIntent pendingIntent)
		{
			Android.Support.V7.App.NotificationCompat.Builder notificationBuilder = new Android.Support.V7.App.NotificationCompat.Builder(context);
			// SetDefaults(-1) enables every default (sound, vibration and lights).
			// SetShowWhen(false) hides the timestamp that SetWhen records, and AutoCancel
			// dismisses the notification when it is tapped.
			notificationBuilder.SetContentTitle(title)
				   .SetContentText(description)
				   .SetAutoCancel(true)
				   .SetDefaults(-1)
				   .SetShowWhen(false)
				   .SetSmallIcon(Resource.Drawable.energie_italic_klein_wei)
				   .SetTicker(title)
				   .SetWhen(date.Millis());

			// Without a content intent, a tap only dismisses the notification.
			if (pendingIntent != null)
			{
				notificationBuilder.SetContentIntent(pendingIntent);
			}

			Android.App.Notification notification = notificationBuilder.Build();

			NotificationManager notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
			notificationManager.Notify(id, notification);
		}
	}
}
