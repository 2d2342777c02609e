/*
 * Detail cell of type WebButton pairing a button label with a link string, both fixed at
 * construction.
 */
namespace zennorex.Core.Cells
{
	public class WebButton: IDetailCell
	{
		public CellTypes CellType
		{
			get { return CellTypes.WebButton; }
		}

		public string Text { get; }
		public string Link { get; }

		public WebButton(string text, string link)
		{
			Text = text;
			Link = link;
		}
	}
}
