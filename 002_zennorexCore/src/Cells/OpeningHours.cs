/*
 * Detail cell of type OpeningHours pairing a display text with an open-now flag, both fixed at
 * construction.
 */
namespace zennorex.Core.Cells
{
	public class OpeningHours: IDetailCell
	{
		public CellTypes CellType
		{
			get { return CellTypes.OpeningHours; }
		}

		public string Text { get; }
		public bool IsOpenNow { get; }

		public OpeningHours(string text, bool isOpenNow)
		{
			Text = text;
			IsOpenNow = isOpenNow;
		}
	}
}
