/*
 * Style for buttons that adds border color, highlight color and border visibility to the base text
 * style; the constructor passes foreground, font and size to Style and sets the inherited
 * BackgroundColor.
 */
using Xamarin.Forms;

using zennorex.Core.Theme;
using Style = zennorex.Core.Theme.Style;

namespace zennorex.Core
{
	public class ButtonStyle : Style
	{
		public Color BorderColor { get; set; } = Color.Fuchsia;

		public Color HighlightedColor { get; set; } = Color.Fuchsia;

		public bool ShowBorder { get; set; } = false;

		public ButtonStyle(Color backgroundColor, Color borderColor, Color highlightedColor, bool showBorder, Color foregroundColor, string font, float fontSize) : base(foregroundColor, font, fontSize) 
		{
			BackgroundColor = backgroundColor;
			BorderColor = borderColor;
			ShowBorder = showBorder;
			HighlightedColor = highlightedColor;
		}
	}
}
