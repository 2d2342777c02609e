/*
 * Declares async storage for Region items: bulk insert, list all, and single lookups.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SQLiteNetExtensionsAsync.Extensions;
using zennorex.Core.Services.RegionService.Model;
using SQLite.Net.Async;
using SQLiteNetExtensions.Extensions;

namespace zennorex.Core.Services.Database.Dao
{
    public interface IRegionDao
    {
        Task InsertRegionsAsync(List<Region> regions);

        Task<List<Region>> GetAllRegions();

        /// <summary>
        /// Finds a region by zip, while the following two methods look one up by name and by int
        /// primary key.
        /// </summary>
        Task<Region> GetRegionForZip(string zip);

        Task<Region> GetRegionForName(string name);

        Task<Region> GetRegionForPrimaryKey(int key);
    }
}
