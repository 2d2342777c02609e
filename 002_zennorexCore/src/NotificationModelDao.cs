/*
 * Reads, inserts and deletes notification rows in SQLite by integer ID.
 */
using System.Collections.Generic;
using SQLite.Net;
using zennorex.Core.Models.Notification;
using System.Linq;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.NotificationModelDao))]

namespace zennorex.Core
{
	public class NotificationModelDao : AbstractDao, INotificationModelDao
	{
		public NotificationModel getNotificationModel(int id) {
			lock (locker) {
				// Get with a predicate throws when no row matches, unlike the FirstOrDefault
				// lookups elsewhere.
				return databaseConnection.Get<NotificationModel>(x => x.ID == id);
			}
		}

		public List<NotificationModel> getNotificationModels() {
			lock (locker) {
				return databaseConnection.Table<NotificationModel>().ToList();
			}
		}

		public void createNotification(NotificationModel notificationModel) {
			databaseConnection.Insert (notificationModel);
		}

		public void deleteNotification(int id) {
			lock (locker) {
				// Deletes by primary key; an unknown id removes nothing.
				databaseConnection.Delete<NotificationModel> (id);
			}
		}
	}
}
