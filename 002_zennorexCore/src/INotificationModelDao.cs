/*
 * Declares synchronous storage for NotificationModel records, keyed by an int id.
 */
using SQLite.Net;
using SQLiteNetExtensions.Extensions;
using zennorex.Core.Models.Notification;
using System.Collections.Generic;

namespace zennorex.Core
{
    public interface INotificationModelDao
    {
        NotificationModel getNotificationModel(int id);
        /// <summary>
        /// Takes no filter and returns the whole list.
        /// </summary>
        List<NotificationModel> getNotificationModels();
        void createNotification(NotificationModel notificationModel);
        void deleteNotification(int id);
    }
 }
