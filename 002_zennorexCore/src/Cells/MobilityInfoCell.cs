/*
 * Supplies a detail cell of type MobilityInfoCell whose HTML is an ordered feature list built from
 * resource strings.
 */
using m = zennorex.Core.Resources.OnTheRoadResources;

namespace zennorex.Core.Cells
{
	public class MobilityInfoCell : IDetailCell
	{
		public string MobilityInfo
		{
			get
			{
				// The tank-card item holds a nested circle-bulleted list of three entries, so its
				// closing tags come only after that inner list ends.
				var Html =
					"<ol>"
					+ $"<li>{m.ePowerOverview}</li>"
					+ $"<li>{m.LiveStatus}</li>"
					+ $"<li>{m.FilterStuff}</li>"
					+ $"<li>{m.Favourites}</li>"

					+ $"<li>{m.TankCard}"
					+ $"<ul style=\"list-style-type: circle;\">"
					+ $"<li>{m.ScanQR}</li>"
					+ $"<li>{m.History}</li>"
					+ $"<li>{m.SendFeedback}</li>"
					+ "</ul></li></ol>";
				return Html;
			}
		}

		public CellTypes CellType
		{
			get { return CellTypes.MobilityInfoCell; }
		}
	}
}
