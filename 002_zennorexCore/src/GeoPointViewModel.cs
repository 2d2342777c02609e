/*
 * Base for every map point. It holds the shared coordinates, name, address and type, and makes
 * each subclass supply its own screen name. DetailCells yields no cells unless a subclass
 * overrides it.
 */
namespace zennorex.Core
{
	using System.Collections.Generic;
	using zennorex.Core.Cells;

	public abstract class GeoPointViewModel
	{
		public abstract ScreenName ScreenName { get; }

		#region Properties

		public float Latitude { get; set; }
		public float Longitude { get; set; }
		public string Name { get; set; }
		public string City { get; set; }
		public string Street { get; set; }
		public string Zip { get; set; }
		public GeoPointType Type { get; set; }

		#endregion

		public virtual List<IDetailCell> DetailCells()
		{
			return new List<IDetailCell>();
		}
	}
}
