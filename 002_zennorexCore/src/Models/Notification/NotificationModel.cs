/*
 * Maps a stored notification to the SQLite table Notification, whose integer ID the database
 * assigns on insert.
 */
using SQLite.Net.Attributes;
using System;

namespace zennorex.Core.Models.Notification
{
	[Table ("Notification")]
	public class NotificationModel
	{
		[PrimaryKey, AutoIncrement]
		public int ID { get; set; }

		public string title { get; set; }

		public string description { get; set; }

		public DateTime date { get; set; }

		public LocalNotificationType Type { get; set; }

		public string UserValue { get; set; }
	}
}
