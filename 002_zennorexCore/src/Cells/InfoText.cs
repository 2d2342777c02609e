/*
 * Detail cell of type Info holding one text string, set at construction.
 */
namespace zennorex.Core.Cells
{
	public class InfoText: IDetailCell
	{
		public CellTypes CellType
		{
			get { return CellTypes.Info; }
		}

		public string Text { get; }

		public InfoText(string text)
		{
			Text = text;
		}
	}
}
