/*
 * Provides async load, clear and bulk insert for four map-point tables (service points, gas
 * stations, hotspots, charge points) through the inherited databaseConnectionAsync, and registers
 * itself with Xamarin's DependencyService. Every method waits on one shared semaphore, so within
 * an instance only one database operation runs at a time, whatever the table. Refreshing a table
 * takes two calls, a DeleteAll followed by an Insert. The lock is released between them, so a read
 * issued in between sees an empty table.
 */
using System.Threading;
using System.Threading.Tasks;
using SQLiteNetExtensionsAsync.Extensions;
using System.Collections.Generic;
using System;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.GeoPointDao))]

namespace zennorex.Core
{
    public class GeoPointDao : AbstractDao, IGeoPointDao
    {
        /// <summary>
        /// An initial count of 1 makes this a mutual-exclusion lock. It belongs to the instance, so
        /// two GeoPointDao objects do not exclude each other.
        /// </summary>
        private SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1);

        //Stores

        public async Task<List<ServicePoint>> GetAllStores()
        {
            // WaitAsync yields instead of blocking the calling thread while another operation
            // holds the lock.
            await semaphoreSlim.WaitAsync();

            try
            {
                // GetAllWithChildrenAsync comes from SQLiteNetExtensions and also loads related
                // objects declared through relationship attributes, not only the table's own
                // columns.
                return await databaseConnectionAsync.GetAllWithChildrenAsync<ServicePoint>();
            }
            finally
            {
                // Releasing in finally keeps the lock usable after a database exception; without
                // it, every later call on this instance would wait forever.
                semaphoreSlim.Release();
            }
        }

        public async Task DeleteAllServicePoints()
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                 // Removes every row of the ServicePoint table; the other three tables are
                 // untouched.
                 await databaseConnectionAsync.DeleteAllAsync<ServicePoint>();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task InsertServicePoints(List<ServicePoint> servicePoints)
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                // Inserts the whole list in one call; auto-increment keys such as ChargePoint.ID
                // and Hotspot.ID are assigned by SQLite during the insert.
                await databaseConnectionAsync.InsertAllAsync(servicePoints);
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        //Gasstations

        public async Task<List<Gasstation>> GetAllGasstations()
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                return await databaseConnectionAsync.GetAllWithChildrenAsync<Gasstation>();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task DeleteAllGasstations()
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                await databaseConnectionAsync.DeleteAllAsync<Gasstation>();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task InsertGasstations(List<Gasstation> stations)
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                await databaseConnectionAsync.InsertAllAsync(stations);
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        //Hotspots

        public async Task<List<Hotspot>> GetAllHotspots()
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                return await databaseConnectionAsync.GetAllWithChildrenAsync<Hotspot>();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task DeleteAllHotspots()
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                await databaseConnectionAsync.DeleteAllAsync<Hotspot>();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task InsertHotspots(List<Hotspot> hotspots)
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                await databaseConnectionAsync.InsertAllAsync(hotspots);
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        //Chargepoints

        public async Task<List<ChargePoint>> GetAllChargePoints()
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                return await databaseConnectionAsync.GetAllWithChildrenAsync<ChargePoint>();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task DeleteAllChargePoints()
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                await databaseConnectionAsync.DeleteAllAsync<ChargePoint>();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task InsertChargePoints(List<ChargePoint> chargePoints)
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                await databaseConnectionAsync.InsertAllAsync(chargePoints);
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }
    }
}
