/*
 * Detail cell of type PhoneNumber holding one number string set at construction.
 */
namespace zennorex.Core.Cells
{
	public class PhoneNumber: IDetailCell
	{
		public CellTypes CellType
		{
			get { return CellTypes.PhoneNumber; }
		}

		public string Number { get; }

		public PhoneNumber(string number)
		{
			Number = number;
		}
	}
}
