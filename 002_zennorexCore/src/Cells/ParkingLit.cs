/*
 * Detail cell of type ParkingLit that carries no data beyond its cell type.
 */
namespace zennorex.Core.Cells
{
	public class ParkingLit : IDetailCell
	{
		public CellTypes CellType
		{
			get { return CellTypes.ParkingLit; }
		}
	}
}
