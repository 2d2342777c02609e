/*
 * Detail cell of type StartAppButton holding a label and two app identifiers, one named for Apple
 * and one for Google, all fixed at construction.
 */
namespace zennorex.Core.Cells
{
	public class StartAppButton: IDetailCell
	{
		public CellTypes CellType
		{
			get { return CellTypes.StartAppButton; }
		}

		public string Text { get; }
		public string AppleAppIdentifier { get; }
		public string GoogleAppIdentifier { get; }

		public StartAppButton(string text, string appleAppIdentifier, string googleAppIdentifier)
		{
			Text = text;
			AppleAppIdentifier = appleAppIdentifier;
			GoogleAppIdentifier = googleAppIdentifier;
		}
	}
}
