/*
 * Holds a house number with its area UID and builds one from a REST garbage house-number entry by
 * copying both fields.
 */
using zennorex.Core.Services.GarbageService.Rest.Model;

namespace zennorex.Core.Model.Garbage
{
	public class GarbageHouseNumber
	{
		public string houseNumber { get; set;}
		public string areaUid { get; set; }

		/*
		 * Mappers
		 */
		public static GarbageHouseNumber FromRestResponse( RestGarbageHouseNumber entry )
		{
			return new GarbageHouseNumber {
				houseNumber = entry.houseNumber,
				areaUid = entry.areaUid
			};
		}
	}
}
