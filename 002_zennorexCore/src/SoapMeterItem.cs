using System.Collections.Generic;

namespace zennorex.Core
{
    /// <summary>
    /// Raw read result of the meter service before mapping to Meter.
    /// </summary>
    public class SoapMeterItem
    {
        public string Contract_Id { get; set; }
        public List<SoapMeterDataItem> MeterData { get; set; }
    }
}
