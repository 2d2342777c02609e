/*
 * One REST collection date: the date kept as a string, plus its garbage type values.
 */
using System.Collections.Generic;

namespace zennorex.Core.Services.GarbageService.Rest.Model
{
    public class RestGarbageDate
    {
        public string dateValue { get; set; }
        public List<RestGarbageType> garbageTypes { get; set; }
    }

    public class RestGarbageType
    {
        public string value { get; set; }
    }
}
