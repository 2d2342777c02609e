/*
 * Supplies a synchronous and an asynchronous SQLite.Net database connection.
 */
using SQLite.Net;
using SQLite.Net.Async;

namespace zennorex.Core
    {
    public interface IDatabaseAccess
        {
        SQLiteConnection GetConnection();

        SQLiteAsyncConnection GetAsyncConnection();
        }
    }
