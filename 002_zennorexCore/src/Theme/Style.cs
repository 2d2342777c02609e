using Xamarin.Forms;

namespace zennorex.Core.Theme
{
	public class Style
	{
		/// <summary>
		/// Fuchsia defaults make an unset colour obvious on screen.
		/// </summary>
		public Color BackgroundColor { get; set; } = Color.Fuchsia;

		public Color ForegroundColor { get; set; } = Color.Fuchsia;

		public string Font { get; set; }

		/// <summary>
		/// A size of 99 marks a style whose size was never set.
		/// </summary>
		public float FontSize { get; set; } = 99;

		public float LetterSpacing { get; set; } = 1.0f;

		public float LineHeight { get; set; }

		/// <summary>
		/// Ratio of line height to font size; zero unless a line-height constructor was used, e.g.
		/// 24 over 16 gives 1.5.
		/// </summary>
		public float LineSpacing { get { return LineHeight / FontSize; } }

		public int UnderlineLocation;
		public int UnderlineLength;

		public TextAlignment Alignment;

		/*
		 * Ways of constructing a Style...
		 */

		// Basic foreground color and font
		public Style( Color foregroundColor, string font, float fontSize )
		{
			ForegroundColor = foregroundColor;
			Font = font;
			FontSize = fontSize;
		}

		// Basic foreground color, font and text alignment parameters
		public Style( Color foregroundColor, string font, float fontSize, TextAlignment alignment ) : this( foregroundColor, font, fontSize )
		{
			Alignment = alignment;
		}

		// Overloading with letter spacing
		public Style( Color foregroundColor, string font, float fontSize, float letterSpacing ) : this( foregroundColor, font, fontSize )
		{
			LetterSpacing = letterSpacing;
		}

		// Overloading with letter spacing and underlines
		public Style( Color foregroundColor, string font, float fontSize, float letterSpacing, int underlineLocation, int underlineLength ) : this( foregroundColor, font, fontSize )
		{
			LetterSpacing = letterSpacing;
			UnderlineLength = underlineLength;
			UnderlineLocation = underlineLocation;
		}

		// Overloading with line height
		public Style( Color foregroundColor, string font, float fontSize, float letterSpacing, float lineHeight ) : this( foregroundColor, font, fontSize, letterSpacing )
		{
			LineHeight = lineHeight;
		}

		// Overloading with line height and text alignment parameters
		public Style( Color foregroundColor, string font, float fontSize, float letterSpacing, float lineHeight, TextAlignment alignment ) : this( foregroundColor, font, fontSize, letterSpacing )
		{
			LineHeight = lineHeight;
			Alignment = alignment;
		}

		// Named text parameters: a fixed line height and alignment, with the line height
		// multiplier taken as given (only the fixed height is kept)
		public Style( Color textColor, string font, float fontSize, double lineHeightMultiplier = 1, float lineHeight = 0, TextAlignment textAlignment = TextAlignment.Start ) : this( textColor, font, fontSize )
		{
			LineHeight = lineHeight;
			Alignment = textAlignment;
		}

		// Overloading with background color
		public Style( Color backgroundColor, Color foregroundColor, string font, float fontSize )
		{
			BackgroundColor = backgroundColor;
			ForegroundColor = foregroundColor;
			Font = font;
			FontSize = fontSize;
		}

		/*
		 * Apply supplied stylables' style
		 */
		public void ApplyStyle( params IStylable[] stylables )
		{
			for( var i = 0; i < stylables.Length; i++ )
			{
				stylables[ i ].ApplyStyle( this );
			}
		}
	}
}
