/*
 * Declares region selection by name or zip, region lookup, and importing regions from a stream.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using zennorex.Core.Services.RegionService.Model;

namespace zennorex.Core.Services.RegionService
{
    public interface IRegionService
    {
        Task<List<string>> GetAllRegionsAsync();

        Task SetRegionForNameAsync(string region);

        Task SetRegionForZipAsync(string zip);

        Task<Region> GetSelectedRegionAsync();

        Task<Region> GetDefaultRegion();

        /// <summary>
        /// Reads region data from the given Stream.
        /// </summary>
        Task ImportRegions(Stream stream);

        Task<Region> GetRegionForZip(string zip);

        /// <summary>
        /// Answers synchronously, unlike the other members.
        /// </summary>
        bool IsRegionSelected();
    }
}
