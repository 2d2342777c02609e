using System.Collections.Generic;
using zennorex.Core.Services.RegionService.Model;
using System.Threading.Tasks;
using SQLiteNetExtensionsAsync.Extensions;
using SQLite.Net.Async;
using System;
using System.Linq;
using System.Linq.Expressions;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.Services.Database.Dao.RegionDao))]

namespace zennorex.Core.Services.Database.Dao
{
    /// <summary>
    /// This class manages all database record operations for Region objects
    /// </summary>
    public class RegionDao : AbstractDao, IRegionDao
    {
        /// <summary>
        /// This methods creates all required tables for regions.
        /// </summary>
        /// <returns>A <see cref="Task"/> with no result.</returns>
        private async Task CreateTables()
        {
            await this.databaseConnectionAsync.CreateTableAsync<Region>();
        }

        /// <summary>
        /// This method saves a list of given regions in database.
        /// </summary>
        /// <returns>An async <see cref="Task"/> containing no value.</returns>
        /// <param name="regions">The list of regions to save.</param>
        public async Task InsertRegionsAsync(List<Region> regions)
        {
            // The table is created before every insert so the first save works on a fresh
            // database.
            await CreateTables();
            // Children are written along with each region, so nested data such as Zips is stored
            // too.
            await databaseConnectionAsync.InsertAllWithChildrenAsync(regions);
        }

        /// <summary>
        /// This method gets a list of all regions, saved in database.
        /// </summary>
        /// <returns>An async <see cref="Task"/> containing a list of all saved regions.</returns>
        public async Task<List<Region>> GetAllRegions()
        {
            await CreateTables();
            return await this.databaseConnectionAsync.GetAllWithChildrenAsync<Region>();
        }

        /// <summary>
        /// Gets the region for a given zip code.
        /// </summary>
        /// <returns>An async <see cref="Task"/> containing the region.</returns>
        /// <param name="zip">The zip code to get the region for.</param>
        public async Task<Region> GetRegionForZip(string zip)
        {
            // Returns the first region whose zip list contains the code; if none matches, the
            // first stored region is returned instead, or null when the table is empty.
            // Zips must not be null for any region.
            List<Region> results = new List<Region>();

            // Like the other reads, this calls CreateTables first so it works on a fresh database.
            await CreateTables();
            var dbResults = await this.databaseConnectionAsync.GetAllWithChildrenAsync<Region>();
            foreach (var region in dbResults)
            {
                if(region.Zips.Contains(zip))
                {
                    results.Add(region);
                }
            }

            if (results.Count() > 0)
            {
                return results[0];
            }
            else
            {
                // The fallback reloads every region, so an unknown zip costs two full reads of the
                // table with children.
                results = await this.databaseConnectionAsync.GetAllWithChildrenAsync<Region>();
                return results.FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the region for a given name.
        /// </summary>
        /// <returns>An async <see cref="Task"/> containing the region.</returns>
        /// <param name="name">The name to get the region for.</param>
        public async Task<Region> GetRegionForName(string name)
        {
            // Returns the first region with an exact, case-sensitive name match, or else the first
            // stored region, or null when the table is empty.
            await CreateTables();
            List<Region> results = await this.databaseConnectionAsync.GetAllWithChildrenAsync<Region>(region => region.Name == name);

            if (results.Count() > 0)
            {
                return results[0];
            }
            else
            {
                results = await this.databaseConnectionAsync.GetAllWithChildrenAsync<Region>();
                return results.FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the region for a given primary key.
        /// </summary>
        /// <returns>An async <see cref="Task"/> containing the region.</returns>
        /// <param name="key">The primary key given to identifiy the region.</param>
        public async Task<Region> GetRegionForPrimaryKey(int key)
        {
            // Looks up by primary key, with no fallback to another region.
            return await this.databaseConnectionAsync.FindWithChildrenAsync<Region>(key);
        }
    }
}
