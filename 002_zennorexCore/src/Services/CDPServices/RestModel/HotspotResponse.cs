/*
 * Models hotspot data: each Hotspot has a name, a brand and an address with float coordinates, and
 * its zip code nests a region name. HotspotResponse is built locally by GetHotspotsAsync around
 * the fetched list. RegionResponse pairs a region and a zip code as plain strings.
 */
using System.Collections.Generic;

namespace zennorex.Core.Services.CDPServices.RestModel
{
    public class HotspotResponse
    {
        public List<Hotspot> hotspots { get; set; }
    }

    public class Hotspot
    {
        public string hotspotName { get; set; }
        public string brandName { get; set; }
        public HotspotAddress address { get; set; }
    }

    public class HotspotAddress
    {
        public string streetName { get; set; }
        public string cityName { get; set; }
        public float latitude { get; set; }
        public float longitude { get; set; }
        public HotspotZipCode zipCode { get; set; }
    }

    public class HotspotZipCode
    {
        public string value { get; set; }
        public HotspotRegion region { get; set; }
    }

    public class HotspotRegion
    {
        public string name { get; set; }
    }

    public class RegionResponse
    {
        public string region { get; set; }
        public string zipCode { get; set; }
    }
}
