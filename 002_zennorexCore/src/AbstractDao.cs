/*
 * Base class for data-access objects. The constructor obtains one synchronous and one asynchronous
 * SQLite connection from the Xamarin.Forms dependency service.
 */
using System;
using SQLite.Net;
using SQLite.Net.Async;
using Xamarin.Forms;

namespace zennorex.Core
{
    public class AbstractDao
    {
        public SQLiteConnection databaseConnection;
        public SQLiteAsyncConnection databaseConnectionAsync;
        /// <summary>
        /// This lock object belongs to each instance, not to the class, so separate DAO instances
        /// do not block each other.
        /// </summary>
        public Object locker = new Object();

        public AbstractDao()
        {
            databaseConnection = DependencyService.Get<IDatabaseAccess>().GetConnection();
            databaseConnectionAsync = DependencyService.Get<IDatabaseAccess>().GetAsyncConnection();
        }

    }
}
