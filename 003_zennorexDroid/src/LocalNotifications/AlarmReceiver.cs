/*
 * Handles two broadcasts. After the device boots, it reloads every stored notification and
 * registers its alarm again, since AlarmManager alarms do not survive a reboot. When one of those
 * alarms fires, it loads the stored notification by id and picks a tap target for the screen that
 * matches the notification's type. It shows the notification only if the app setting allows, then
 * deletes the record so each notification fires once.
 */
using System;
using Android.App;
using Android.Content;
using System.Collections.Generic;
using zennorex.Core.Models.Notification;
using zennorex.Droid.Services.LocalNotifications;
using zennorex.Droid.Ui.Regio.Garbage;
using Xamarin.Forms;
using Xamarin.Controls;
using zennorex.Core;

namespace zennorex.Droid.LocalNotifications
{
	[BroadcastReceiver(
		 Enabled = true,
		 Process = ":remote"
		)]
	[IntentFilter(new[] { Intent.ActionBootCompleted })]
	public class AlarmReceiver : BroadcastReceiver
	{
		// This action and extra key are shared with LocalNotifications.GetPendingIntent, which
		// builds the alarm intents that this receiver matches.
		public static string ACTION_SHOW_NOTIFICATION = "move_notification";
		public static string EXTRA_ID = "id";

		public override void OnReceive(Context context, Intent intent)
		{
			if (Intent.ActionBootCompleted.Equals(intent.Action))
			{
				List<NotificationModel> list = DependencyService.Get<INotificationModelDao>().getNotificationModels();

				context.StartService(new Intent(context, typeof(NotificationsService)));

				foreach (NotificationModel model in list)
				{
					// Each alarm is registered again under its own id, the same request code it
					// was first scheduled with, so later cancellation still matches it.
					LocalNotifications.ScheduleNotification(context, model.ID, model.date);
					Console.WriteLine("UMSAPP :" + model.ID);
				}
			}
			if (ACTION_SHOW_NOTIFICATION.Equals(intent.Action))
			{
				if (intent.Extras != null)
				{
					INotificationModelDao dao = DependencyService.Get<INotificationModelDao>();

					// Falls back to -1 when the extra is missing; the null check below skips any
					// id that has no stored model.
					int id = intent.Extras.GetInt(EXTRA_ID, -1);

					NotificationModel model = dao.getNotificationModel(id);

					if (model != null)
					{
						// Stays null for types other than dynamic pricing and garbage, and the
						// notification then has no tap action.
						global::Android.App.PendingIntent pendingIntent = null;
						if (model.Type == Core.LocalNotificationType.DynamicPricingStart || model.Type == Core.LocalNotificationType.DynamicPricingStarted)
						{
							global::Android.Content.Intent init = EnergyServicesActivity.NewIntent(context, Resource.Id.action_disagio, false);
							// Both branches use request code 1 with OneShot, so each tap intent
							// can be used only once.
							pendingIntent = PendingIntent.GetActivity(context, 1, init, PendingIntentFlags.OneShot);
						}
						if (model.Type == Core.LocalNotificationType.Garbage)
						{
							global::Android.Content.Intent init = GarbageActivity.NewIntent(context, Resource.String.title_local_area, false);
							pendingIntent = PendingIntent.GetActivity(context, 1, init, PendingIntentFlags.OneShot);
						}
						if(Settings.AndroidNotification){
							NotificationHelper.FireNotification(context, model.ID, model.title, model.description, model.date, pendingIntent);
						}

						// The record is deleted whether or not the notification was shown, so with
						// the setting off the reminder is dropped rather than delayed.
						dao.deleteNotification(model.ID);
					}
				}
			}
		}
	}
}
