/*
 * Detail cell of type ParkingHeight holding one text string set at construction.
 */
namespace zennorex.Core.Cells
{
	public class ParkingHeight : IDetailCell
	{
		public CellTypes CellType
		{
			get { return CellTypes.ParkingHeight; }
		}

		public string Text { get; }

		public ParkingHeight(string text)
		{
			Text = text;
		}
	}
}
