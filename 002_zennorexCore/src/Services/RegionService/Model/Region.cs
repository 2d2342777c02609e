/*
 * Maps one SQLite table row for a region: its name, a latitude and longitude span, and its postal
 * codes.
 */
using System.Collections.Generic;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;

namespace zennorex.Core.Services.RegionService.Model
{
    [Table("Region")]
    public class Region
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string Name { get; set; }
        public float LatStart { get; set; }
        public float LatEnd { get; set; }
        public float LngStart { get; set; }
        public float LngEnd { get; set; }
        /// <summary>
        /// SQLiteNetExtensions serializes this list as text into ZipsBlobbed, which is the property
        /// that holds the stored form.
        /// </summary>
        [TextBlob("ZipsBlobbed")]
        public List<string> Zips { get; set; }
        public string ZipsBlobbed { get; set; }
    }
}
