/*
 * One REST house-number entry; GarbageService converts each into a GarbageHouseNumber.
 */
namespace zennorex.Core.Services.GarbageService.Rest.Model
{
    public class RestGarbageHouseNumber
    {
        public string streetName { get; set; }
        public string houseNumber { get; set; }
        public string hnr_from { get; set; }
        public string hnr_to { get; set; }
        public string areaUid { get; set; }
    }
}
