/*
 * Data holders for a meter item: consumption type, device number and register list, each register
 * having a name and a SoapRegisterRegisterType.
 */
using System.Collections.Generic;

namespace zennorex.Core
{
    public class SoapMeterDataItem
    {
        public string ConsumptionType { get; set; }
        public string DeviceNumber { get; set; }
        public List<SoapMeterDataRegisterItem> Register { get; set; }


    }
    public class SoapMeterDataRegisterItem
    {
        public string Register { get; set; }
        public SoapRegisterRegisterType RegisterType { get; set; }
    }
}
