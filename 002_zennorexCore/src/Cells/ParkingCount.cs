/*
 * Detail cell of type ParkingCount holding one text string set at construction.
 */
namespace zennorex.Core.Cells
{
	public class ParkingCount: IDetailCell
	{
		public CellTypes CellType
		{
			get { return CellTypes.ParkingCount; }
		}

		public string Text { get; }

		public ParkingCount(string text)
		{
			Text = text;
		}
	}
}
