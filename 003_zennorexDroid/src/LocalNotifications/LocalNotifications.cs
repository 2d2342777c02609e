/*
 * Schedules and cancels reminders that the app creates, by pairing a stored NotificationModel with
 * an AlarmManager alarm. Sending saves the model first, because its ID serves both as the alarm
 * PendingIntent's request code and as the extra that AlarmReceiver reads to load the model back.
 * Cancelling filters the stored models by type, and optionally by user value, then cancels each
 * alarm by rebuilding a matching PendingIntent and deletes the record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Xamarin.Forms;
using zennorex.Core;
using zennorex.Core.Models.Notification;
using zennorex.Core.Extensions;

namespace zennorex.Droid.LocalNotifications
{
	public class LocalNotifications
	{
		public static void SendLocalNotification(Context context, string title, string description, DateTime Date, Core.LocalNotificationType type, string userValue)
		{
			// This must run before scheduling, since the id comes from the model after the DAO has
			// created it.
			int notificationID = PersistNotification(title, description, Date, type, userValue);

			ScheduleNotification(context, notificationID, Date);
		}

		public static void CancelLocalNotificationsForType (Context context, Core.LocalNotificationType type)
		{
			var dao = DependencyService.Get<INotificationModelDao>();

			var models = dao.getNotificationModels().Where(n => n.Type == type).ToList();
			CancelNotifications (context, dao, models);
		}

		public static void CancelLocalNotificationsForTypeWithUserValue(Context context, Core.LocalNotificationType type, string userValue)
		{
			var dao = DependencyService.Get<INotificationModelDao>();

			var models = dao.getNotificationModels().Where(n => n.Type == type && n.UserValue == userValue).ToList();
			CancelNotifications(context, dao, models);
		}

		protected static void CancelNotifications (Context context, INotificationModelDao service, List<NotificationModel> notifications)
		{
			AlarmManager alarmManager = (AlarmManager) context.GetSystemService(Context.AlarmService);
			foreach (NotificationModel model in notifications)
			{
				// The cancel matches because GetPendingIntent rebuilds an intent with the same
				// component, action and request code that were used when the alarm was scheduled.
				alarmManager.Cancel(GetPendingIntent(context, model.ID));
				service.deleteNotification(model.ID);
			}
		}

		protected static int PersistNotification(string title, string description, DateTime date, Core.LocalNotificationType type, string userValue)
		{
			Core.INotificationModelDao dao = DependencyService.Get<INotificationModelDao>();
			NotificationModel model = new NotificationModel();
			model.title = title;
			model.description = description;
			model.date = date;
			model.Type = type;
			model.UserValue = userValue;
			dao.createNotification(model);
			// ID is read after createNotification, so it is whatever value the DAO left on the
			// model.
			return model.ID;
		}

		public static void ScheduleNotification(Context context, int id, DateTime date)
		{
			PendingIntent pendingIntent = GetPendingIntent(context, id);

			var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
			// RtcWakeup expects wall-clock milliseconds since the epoch, which the Millis
			// extension supplies, and wakes the device. Setting an alarm with a matching
			// PendingIntent replaces the one already pending.
			alarmManager.Set(AlarmType.RtcWakeup, date.Millis(), pendingIntent);
		}

		protected static PendingIntent GetPendingIntent(Context context, int id)
		{
			Intent intent = new Intent(context, typeof(AlarmReceiver));
			intent.SetAction(AlarmReceiver.ACTION_SHOW_NOTIFICATION);
			intent.PutExtra(AlarmReceiver.EXTRA_ID, id);
            // Each notification gets its own PendingIntent because its id is the request code.
            // Extras take no part in intent matching, so with a shared request code a later
            // notification would overwrite the earlier id. Flag 0 returns an existing match
            // unchanged.
            return  PendingIntent.GetBroadcast(context, id, intent, 0);
		}
	}
}
