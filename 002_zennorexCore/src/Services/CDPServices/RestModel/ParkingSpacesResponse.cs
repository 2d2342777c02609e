/*
 * Models the parking-space response: a status string and a result holding the spaces. Unlike the
 * other models, coordinates here are strings. Each space carries contact details and dgroups,
 * whose items are string maps. The fields requested through keys_include in GetParkingSpacesAsync
 * line up with these members.
 */
using System.Collections.Generic;

namespace zennorex.Core.Services.CDPServices.RestModel
{
    public class ParkingSpaceResponse
    {
        public string status { get; set; }
        public ParkingSpaceResult result { get; set; }
    }

    public class ParkingSpace
    {
        public string id { get; set; }
        public string lat { get; set; }
        public string lng { get; set; }
        public string title { get; set; }
        public string company { get; set; }
        public string street { get; set; }
        public string postcode { get; set; }
        public string city { get; set; }
        public string dial { get; set; }
        public string features;
        public List<DGroup> dgroups { get; set; }
        /// <summary>
        /// rt is kept as a free-form string-to-string map rather than a typed object.
        /// </summary>
        public Dictionary<string, string> rt { get; set; }
    }

    public class DGroup
    {
        public string type { get; set; }
        public List<Dictionary<string, string>> items;
    }

    public class ParkingSpaceResult
    {
        public List<ParkingSpace> spaces { get; set; }
    }
}
