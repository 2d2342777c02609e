/*
 * Detail cell of type ParkingPrices holding one text string set at construction.
 */
namespace zennorex.Core.Cells
{
	public class ParkingPrices: IDetailCell
	{
		public CellTypes CellType
		{
			get { return CellTypes.ParkingPrices; }
		}

		public string Text { get; }

		public ParkingPrices(string text)
		{
			Text = text;
		}
	}
}
