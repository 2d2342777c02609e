/*
 * Models the charge-point response: a timestamp and total count with a list of points. Each point
 * has an id, a label, a station identifier, a postal address and a float longitude/latitude pair.
 * GetChargePointsAsync returns this object as received.
 */
using System.Collections.Generic;

namespace zennorex.Core.Services.CDPServices.RestModel
{
    public class ChargePointsResponse
    {
        public string timestamp { get; set; }
        public int totalCount { get; set; }
        public List<ChargePoint> chargePoints { get; set; }
    }

    public class ChargePoint
    {
        public string id { get; set; }
        public string label { get; set; }
        public string stationIdentifier { get; set; }
        public ChargePointAddress address { get; set; }
        public ChargePointCoordinate coordinates { get; set; }
    }

    public class ChargePointAddress
    {
        public string street { get; set; }
        public string zip { get; set; }
        public string city { get; set; }
        public string country { get; set; }
    }

    public class ChargePointCoordinate
    {
        public float lng { get; set; }
        public float lat { get; set; }
    }
}
