/*
 * Supplies a detail cell of type HotspotLoginInfoCell whose text is an HTML sign-on guide built
 * from resource strings.
 */
using m = zennorex.Core.Resources.OnTheRoadResources;

namespace zennorex.Core.Cells
{
	public class HotspotLoginInfo : IDetailCell
	{
		public string LoginInfo
		{
			get
			{
				// Resource strings are inserted without escaping, so any markup in them becomes
				// part of the HTML; the five steps form one ordered list, followed by two headed
				// paragraphs.
				var Html =
					$"<p><strong>{m.HowToSignOn}</strong></p>"
					+ $"<ol><li>{m.ActivateWLAN}</li>"
					+ $"<li>{m.ChooseHotspot}</li>"
					+ $"<li>{m.StartBrowser}</li>"
					+ $"<li>{m.LogIn}</li>"
					+ $"<li>{m.NowYoureOnline}</li></ol><br/>"
					+ $"<strong>{m.MoreSignOnInstructionsHeader}</strong><br>"
					+ $"{m.MoreSignOnInstructions}<br/><br/>"
					+ $"<strong>{m.YetMoreSignOnInstructionsHeader}</strong><br>"
					+ $"{m.YetMoreSignOnInstructions}";
				return Html;
			}
		}

		public CellTypes CellType
		{
			get { return CellTypes.HotspotLoginInfoCell; }
		}
	}
}
