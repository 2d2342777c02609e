/*
 * Collects the app's fixed theme colors as static read-only Xamarin.Forms values shared by views.
 */
using Xamarin.Forms;

namespace zennorex.Core.Theme
{
	public static class Colors
	{
		public static readonly Color TintColor = Color.FromRgb( 92, 92, 92 );
		public static readonly Color HeadlineText = Color.FromRgb( 255, 255, 255 );
		public static readonly Color PrimaryText = Color.FromRgb( 92, 92, 92 );
		/// <summary>
		/// FromRgb takes channels from 0 to 255, while this constructor takes red, green, blue and
		/// alpha as fractions from 0 to 1, so these entries are black at 87, 38 and 54 percent
		/// opacity.
		/// </summary>
		public static readonly Color InputText = new Color( 0, 0, 0, 0.87 );
		public static readonly Color LightInputText = new Color( 0, 0, 0, 0.38 );
		public static readonly Color Error = Color.FromRgb( 208, 1, 27 );
		public static readonly Color Success = Color.FromRgb( 0, 150, 136 );
		public static readonly Color MultilineText = new Color( 0, 0, 0, 0.54 );
		public static readonly Color ButtonText = Color.FromRgb( 74, 74, 74 );
		/// <summary>
		/// White and HeadlineText hold the same value as separate fields, and TintColor matches
		/// PrimaryText, so either field can change without affecting the other.
		/// </summary>
		public static readonly Color White = Color.FromRgb( 255, 255, 255 );
		public static readonly Color DarkWhite = Color.FromRgb( 235, 235, 235 );
		public static readonly Color SellalixGrey = Color.FromRgb( 78, 85, 98 );
		public static readonly Color Blue = Color.FromRgb( 26, 45, 114 );
		public static readonly Color Mint = Color.FromRgb( 95, 199, 191 );
		public static readonly Color LightBlue = Color.FromRgb( 53, 70, 132 );
		public static readonly Color LighterBlue = Color.FromRgb( 188, 228, 253);
		public static readonly Color DateBlue = Color.FromRgb( 78, 113, 139 );
		public static readonly Color DarkGrey = Color.FromRgb( 83, 83, 83 );
		public static readonly Color DarkerGrey = Color.FromRgb( 238, 238, 238 );
		public static readonly Color AverageGrey = Color.FromRgb( 118, 118, 118 );
		public static readonly Color LightGrey = Color.FromRgb( 102, 102, 102 );
		public static readonly Color LighterGrey = Color.FromRgb( 250, 250, 250 );
		public static readonly Color WarmGrey = Color.FromRgb( 155, 155, 155 );
		public static readonly Color Golden = Color.FromRgb( 250, 202, 0 );
		public static readonly Color SlimeGreen = Color.FromRgb( 169, 206, 2 );
		public static readonly Color Yellow = Color.FromRgb( 247, 205, 0 );
		/// <summary>
		/// Each channel here is given as a fraction of 1 with alpha 0.7, so this light grey lets
		/// part of what lies behind it show through.
		/// </summary>
		public static readonly Color CardTitleBackground = new Color( 0.964705882352941f, 0.964705882352941f, 0.964705882352941f, 0.7f );
		public static readonly Color BottomBarBackground = Color.FromRgb( 249, 249, 249 );
		public static readonly Color HeaderBarBackground = Color.FromRgb( 86, 82, 75 );
		public static readonly Color HeaderBarTint = Color.FromRgb( 255, 255, 255 );
	}
}
