/*
 * Manages the list of regions and the user's chosen region. Regions are read once from a
 * semicolon-separated stream into the region DAO. The choice is kept in Settings as a name, a
 * primary key and a selected flag. While the flag is false, GetSelectedRegionAsync returns the
 * region named DEFAULT_REGION_NAME. Selecting by name or zip stores the region, sends a
 * CustomerDataUpdated message and records an analytics button event; when no region matches,
 * nothing happens.
 */
using System;
using System.Collections.Generic;
using static zennorex.Core.Common.MessagingConstants;
using Xamarin.Forms;
using zennorex.Core.Services.Database.Dao;
using zennorex.Core.Services.RegionService.Model;
using Region = zennorex.Core.Services.RegionService.Model.Region;
using System.Linq;
using System.Threading.Tasks;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using zennorex.Core.Common;
using static zennorex.Core.Analytics.Constants;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.Services.RegionService.RegionService))]

namespace zennorex.Core.Services.RegionService
{
    /// <summary>
    /// Provides methods for regions CRUD operations.
    /// </summary>
    public class RegionService : IRegionService
    {
        /// <summary>
        /// The region file name.
        /// </summary>
        public const string REGION_FILE = "regionLatLng.csv";
        /// <summary>
        /// GetDefaultRegion finds the fallback region by this exact name.
        /// </summary>
        private const string DEFAULT_REGION_NAME = "Überregional (Deutschland)";
        private const char REGION_FILE_DELIMITER = ';';

        /// <summary>
        /// Returns only the region names, sorted with the default string comparer.
        /// </summary>
        public async Task<List<string>> GetAllRegionsAsync()
        {
            var allRegions = await DependencyService.Get<IRegionDao>().GetAllRegions();
            var regionNames = allRegions.Select(region => region.Name).ToList();
            return regionNames.OrderBy (region => region).ToList ();
        }

        public async Task SetRegionForNameAsync(string region)
        {
            // Save position as user setting.
            var selectedRegion = await DependencyService.Get<IRegionDao>().GetRegionForName(region);
            if (selectedRegion != null)
            {
                SetSelectedRegion(selectedRegion);
            }
            var analyticsService = DependencyService.Get<IAnalyticsService>();
            if (selectedRegion != null)
                analyticsService.SendButtonEvent(ButtonName.Regionsauswahl, selectedRegion.Name);
        }

        /// <summary>
        /// The stored primary key is used only while the selected flag is true. Otherwise the named
        /// default region is returned, even though ImportRegions has already stored the first
        /// region's name and key.
        /// </summary>
        public async Task<Region> GetSelectedRegionAsync()
        {
            if (IsRegionSelected())
            {
                return await DependencyService.Get<IRegionDao>().GetRegionForPrimaryKey(Settings.RegionPrimaryKey);
            }
            return await GetDefaultRegion();
        }

        /// <summary>
        /// Same flow as selecting by name, except that the DAO finds the region by zip code.
        /// </summary>
        public async Task SetRegionForZipAsync(string zip)
        {
            var selectedRegion = await GetRegionForZip(zip);
            if (selectedRegion != null)
            {
                SetSelectedRegion(selectedRegion);
            }
            var analyticsService = DependencyService.Get<IAnalyticsService>();
            if (selectedRegion != null)
                analyticsService.SendButtonEvent(ButtonName.Regionsauswahl, selectedRegion.Name);

        }

        /// <summary>
        /// All three settings are written before the message is sent, so subscribers reacting to
        /// CustomerDataUpdated read the new region.
        /// </summary>
        private void SetSelectedRegion(Region region)
        {
            Settings.Region = region.Name;
            Settings.RegionPrimaryKey = region.ID;
            Settings.RegionSelected = true;
            MessagingCenter.Send(this, CustomerDataUpdated.ToString());
        }

        /// <summary>
        /// Runs only when the DAO holds no regions, so a second call inserts nothing. The overload
        /// below parses the stream and disposes it; a file without data rows makes First() throw
        /// InvalidOperationException.
        /// </summary>
        public async Task ImportRegions(Stream stream)
        {
            var allRegions = await DependencyService.Get<IRegionDao>().GetAllRegions();
            if (allRegions.Count == 0)
            {
                var regions = ImportRegions (stream, REGION_FILE_DELIMITER);
                await DependencyService.Get<IRegionDao>().InsertRegionsAsync(regions);
                // Stores the first parsed row as the current region, then clears the flag so
                // GetSelectedRegionAsync keeps returning the default region until the user picks
                // one.
                var defaultRegion = regions.First();
                SetSelectedRegion(defaultRegion);
                Settings.RegionSelected = false; // required for getting only the default region
            }
        }

        public async Task<Region> GetRegionForZip(string zip)
        {
            return await DependencyService.Get<IRegionDao>().GetRegionForZip(zip);
        }

        public async Task<Region> GetDefaultRegion()
        {
            return await DependencyService.Get<IRegionDao>().GetRegionForName(DEFAULT_REGION_NAME);
        }

        public bool IsRegionSelected()
        {
            return Settings.RegionSelected;
        }

        /// <summary>
        /// Each data row is name;lngEnd;latEnd;lngStart;latStart;zips. Decimals are parsed in
        /// invariant culture, so a dot is the separator. A row with fewer than six fields throws
        /// IndexOutOfRangeException, and disposing the reader closes the passed stream.
        /// </summary>
        public List<Region> ImportRegions(Stream stream, char delimiter)
        {
            var regions = new List<Region>();
            using (var reader = new StreamReader(stream))
            {
                string line;
                var counter = 0;
                // The counter grows on every line, blank ones included, so only the very first
                // line is skipped as a header.
                while ((line = reader.ReadLine()) != null)
                {
                    //remove empty lines and first line (because its csv-colum doc)
                    if (line.Trim().Length > 0 && counter > 0)
                    {
                        var elems = line.Split(delimiter);
                        var item = new Region()
                        {
                            Name = elems[0],
                            LngEnd = float.Parse(elems[1], CultureInfo.InvariantCulture),
                            LatEnd = float.Parse(elems[2], CultureInfo.InvariantCulture),
                            LngStart = float.Parse(elems[3], CultureInfo.InvariantCulture),
                            LatStart = float.Parse(elems[4], CultureInfo.InvariantCulture),
                        };
                        var zipString = elems[5].Replace("\"", ""); // strip ugly quotation marks
                        // A quoted zip field "1 2" becomes the list of "1" and "2"; two spaces in
                        // a row would produce an empty entry.
                        var zips = Regex.Split(zipString, " "); // split at space character
                        item.Zips = zips.ToList(); // convert to list
                        regions.Add(item);
                    }
                    counter++;
                }
            }
            return regions;
        }
    }
}
