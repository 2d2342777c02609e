/*
 * Detail cell holding a single URL string, set at construction, under its own cell type.
 */
namespace zennorex.Core.Cells
{
	public class Parkopedia: IDetailCell
	{
		public CellTypes CellType
		{
			get { return CellTypes.Parkopedia; }
		}

		public string Url { get; }

		public Parkopedia(string url)
		{
			Url = url;
		}
	}
}
