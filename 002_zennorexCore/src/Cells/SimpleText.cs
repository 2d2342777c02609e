/*
 * Detail cell of type SimpleText holding one text string set at construction.
 */
namespace zennorex.Core.Cells
{
	public class SimpleText: IDetailCell
	{
		public CellTypes CellType
		{
			get { return CellTypes.SimpleText; }
		}

		public string Text { get; }

		public SimpleText(string text)
		{
			Text = text;
		}
	}
}
