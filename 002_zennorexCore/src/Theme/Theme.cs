/*
 * Central catalogue of text and button styles, grouped by screen or feature into nested static
 * classes of static readonly instances. Every style is built from one of four font-name constants,
 * a color and a size, sometimes with extra numbers or an alignment; ButtonStyle entries take
 * further colors and a flag. Each field holds one instance built once, and every reader of that
 * field gets the same object, while look-alike fields in different groups remain separate
 * instances.
 */
using Xamarin.Forms;

namespace zennorex.Core.Theme
{
	public class Theme
	{
		/// <summary>
		/// Every style and button style in this file names one of these four font strings, so
		/// within this file a font face is renamed by editing just these strings.
		/// </summary>
		public static readonly string OPENSANS = "OpenSans"; //Regular
		public static readonly string OPENSANS_BOLD = "OpenSans-Bold";
		public static readonly string OPENSANS_SEMIBOLD = "OpenSans-Semibold";
		public static readonly string OPENSANS_LIGHT = "OpenSans-Light";

		/// <summary>
		/// General-purpose styles; font sizes here run from 12 for hints and dropdown headers up to
		/// 22 for titles and headlines.
		/// </summary>
		public static class Common
		{
			/// <summary>
			/// AppTitle and HeadlineText share color and size and differ only in using the regular
			/// versus the light font.
			/// </summary>
			public static readonly Style AppTitle = new Style(Colors.HeadlineText, Theme.OPENSANS, 22);
			public static readonly Style HeadlineText = new Style(Colors.HeadlineText, Theme.OPENSANS_LIGHT, 22);
			public static readonly Style CardHeadlineText = new Style(Colors.SellalixGrey, Theme.OPENSANS_LIGHT, 22);
			/// <summary>
			/// SubHeadlineText passes the same extra numbers and centering as Counter.SubHeader and
			/// differs from it only in color.
			/// </summary>
			public static readonly Style SubHeadlineText = new Style(Colors.InputText, Theme.OPENSANS_LIGHT, 22, -0.5f, 24, TextAlignment.Center);
			public static readonly Style PrimaryText = new Style(Colors.PrimaryText, Theme.OPENSANS, 16);
			public static readonly Style InputText = new Style(Colors.InputText, Theme.OPENSANS, 16);
			public static readonly Style Radiobox = new Style(Colors.PrimaryText, Theme.OPENSANS, 16);
			public static readonly Style BoldText = new Style(Colors.PrimaryText, Theme.OPENSANS_BOLD, 16);
			public static readonly Style ErrorMessage = new Style(Colors.Error, Theme.OPENSANS, 16);
			/// <summary>
			/// ErrorMessageCentered repeats ErrorMessage's color, font and size and adds the
			/// numbers 1f and 20 plus centering.
			/// </summary>
			public static readonly Style ErrorMessageCentered = new Style(Colors.Error, Theme.OPENSANS, 16, 1f, 20, TextAlignment.Center);
			/// <summary>
			/// HintText and DropdownHeader share color, font and size 12; only HintText passes the
			/// extra numbers 1 and 16.
			/// </summary>
			public static readonly Style HintText = new Style(Colors.LightInputText, Theme.OPENSANS, 12, 1, 16);
			public static readonly Style DropdownHeader = new Style(Colors.LightInputText, Theme.OPENSANS, 12);
		}

		/// <summary>
		/// Side-menu styles: active navigation and submenu entries use Colors.Yellow and the
		/// inactive ones Colors.White at the same font and size, so state shows only through color.
		/// </summary>
		public static class Burgermenu
		{
			public static readonly Style UsernameActive = new Style(Colors.Yellow, Theme.OPENSANS_LIGHT, 26);
			public static readonly Style UsernameInactive = new Style(Colors.Yellow, Theme.OPENSANS_LIGHT, 26); //Same as Active
			public static readonly Style Region = new Style(Colors.White, Theme.OPENSANS, 16);
			public static readonly Style Welcome = new Style(Colors.White, Theme.OPENSANS, 16);
			public static readonly Style RegionLink = new Style(Colors.White, Theme.OPENSANS, 16);
			/// <summary>
			/// The NavEntry pair passes the extra numbers -0.3f and 22; the submenu pair drops them
			/// and uses size 20.
			/// </summary>
			public static readonly Style NavEntryActive = new Style(Colors.Yellow, Theme.OPENSANS_LIGHT, 22, -0.3f, 22);
			public static readonly Style NavEntry = new Style(Colors.White, Theme.OPENSANS_LIGHT, 22, -0.3f, 22);
			public static readonly Style NavEntrySubmenuActive = new Style(Colors.Yellow, Theme.OPENSANS_LIGHT, 20);
			public static readonly Style NavEntrySubmenu = new Style(Colors.White, Theme.OPENSANS_LIGHT, 20);
			public static readonly Style Logout = new Style(Colors.White, Theme.OPENSANS, 14);
		}

		/// <summary>
		/// Move styles, mostly in PrimaryText or InputText color; editing one leaves look-alike
		/// fields in other groups unchanged, since each is its own instance.
		/// </summary>
		public static class Move
		{
			public static readonly Style SectionHeader = new Style(Colors.PrimaryText, Theme.OPENSANS_LIGHT, 24);
			public static readonly Style ContractText = new Style(Colors.PrimaryText, Theme.OPENSANS, 16);
			public static readonly Style ContractTextUnderlined = new Style(Colors.PrimaryText, Theme.OPENSANS, 16); //Same as ContractText
			/// <summary>
			/// Headline and SuccessHeadline hold identical values, which also match
			/// Profile.Headline and NotLoggedInPage.TextAreaCustomerText.
			/// </summary>
			public static readonly Style Headline = new Style(Colors.InputText, Theme.OPENSANS_SEMIBOLD, 20);
			public static readonly Style MultilineText = new Style(Colors.MultilineText, Theme.OPENSANS, 16, 1f, 20);
			public static readonly Style SubHeader = new Style(Colors.PrimaryText, Theme.OPENSANS_LIGHT, 22, 1f, 22, TextAlignment.Center);
			public static readonly Style SuccessHeadline = new Style(Colors.InputText, Theme.OPENSANS_SEMIBOLD, 20);
		}

		public static class Metanavigation
		{
			public static readonly Style ButtonLabel = new Style(Colors.SellalixGrey, Theme.OPENSANS_LIGHT, 20, 0, 24, TextAlignment.Center);
		}

		/// <summary>
		/// Floating-label styles for the group named iOS: size 12 for the error and header
		/// variants, 16 for the label itself.
		/// </summary>
		public static class iOS
		{
			public static readonly Style FloatingLabelError = new Style(Colors.Error, Theme.OPENSANS, 12);
			public static readonly Style FloatingLabelHeader = new Style(Colors.LightInputText, Theme.OPENSANS, 12);
			public static readonly Style FloatingLabel = new Style(Colors.PrimaryText, Theme.OPENSANS, 16);
		}

		public static class NotLoggedInPage
		{
			public static readonly Style TextAreaCustomerText = new Style(Colors.InputText, Theme.OPENSANS_SEMIBOLD, 20);
			public static readonly Style TextAreaCustomerInfoText = new Style(Colors.PrimaryText, Theme.OPENSANS, 16);
		}

		/// <summary>
		/// LinkText is the only Settings entry with extra numbers (1f and 20) and the only one in
		/// Colors.Blue.
		/// </summary>
		public static class Settings
		{
			public static readonly Style HeadlineText = new Style(Colors.HeadlineText, Theme.OPENSANS_SEMIBOLD, 20);
			public static readonly Style DescriptionText = new Style(Colors.PrimaryText, Theme.OPENSANS, 16);
			public static readonly Style LinkText = new Style(Colors.Blue, Theme.OPENSANS, 16, 1f, 20);
			public static readonly Style LocationTextField = new Style(Colors.InputText, Theme.OPENSANS, 16);
		}

		/// <summary>
		/// Every ButtonStyle here takes three colors, a flag, a fourth color, a font name and size
		/// 16; Color.* values are Xamarin.Forms built-ins, Colors.* come from the Colors class.
		/// </summary>
		public static class Button
		{
			/// <summary>
			/// Colored and ColoredBlueish differ only in their first two colors; both set the flag
			/// to false.
			/// </summary>
			public static readonly ButtonStyle Colored = new ButtonStyle(Colors.Yellow, Colors.Yellow, Colors.DarkGrey, false, Color.White, OPENSANS_SEMIBOLD, 16);
			public static readonly ButtonStyle ColoredBlueish = new ButtonStyle(Colors.SellalixGrey, Colors.SellalixGrey, Colors.DarkGrey, false, Color.White, OPENSANS_SEMIBOLD, 16);
			/// <summary>
			/// The flag is true for Border, BorderTransparent, BorderGrey, White, ErrorText and
			/// both segment-control entries, and false for the rest.
			/// </summary>
			public static readonly ButtonStyle Border = new ButtonStyle(Color.White, Colors.Yellow, Colors.Yellow, true, Colors.Blue, OPENSANS_SEMIBOLD, 16);
			public static readonly ButtonStyle BorderTransparent = new ButtonStyle(Color.Transparent, Colors.Yellow, Colors.Yellow, true, Colors.Blue, OPENSANS_SEMIBOLD, 16);
			/// <summary>
			/// Plain uses Color.Transparent for all three leading colors and, like White, ErrorText
			/// and the segment-control entries, the regular rather than semibold font.
			/// </summary>
			public static readonly ButtonStyle Plain = new ButtonStyle(Color.Transparent, Color.Transparent, Color.Transparent, false, Colors.Blue, OPENSANS, 16);
			public static readonly ButtonStyle ColoredGolden = new ButtonStyle(Colors.Golden, Colors.Golden, Color.Silver, false, Colors.ButtonText, OPENSANS_SEMIBOLD, 16);
			public static readonly ButtonStyle BorderGrey = new ButtonStyle(Color.Transparent, Colors.PrimaryText, Color.Silver, true, Colors.PrimaryText, OPENSANS_SEMIBOLD, 16);
			public static readonly ButtonStyle White = new ButtonStyle(Color.White, Color.White, Color.Silver, true, Colors.PrimaryText, OPENSANS, 16);
			public static readonly ButtonStyle SegmentControlBorderTransparentNotSelected = new ButtonStyle(Color.Transparent, Colors.White, Colors.White, true, Colors.White, OPENSANS, 16);
			public static readonly ButtonStyle SegmentControlBorderTransparentSelected = new ButtonStyle(Colors.Blue, Color.Blue, Colors.White, true, Color.White, OPENSANS, 16);
			/// <summary>
			/// ErrorText repeats White's first three colors, flag, font and size and swaps only the
			/// fourth color for Colors.Error.
			/// </summary>
			public static readonly ButtonStyle ErrorText = new ButtonStyle(Color.White, Color.White, Color.Silver, true, Colors.Error, OPENSANS, 16);
		}

		/// <summary>
		/// Counter styles come in pairs where the Centered variant adds the numbers 1 and 20 plus
		/// centering; HeadlineTextCentered also switches to the light font.
		/// </summary>
		public static class Counter
		{
			public static readonly Style SubHeader = new Style(Colors.PrimaryText, Theme.OPENSANS_LIGHT, 22, -0.5f, 24, TextAlignment.Center);
			public static readonly Style HeadlineText = new Style(Colors.PrimaryText, Theme.OPENSANS, 16);
			public static readonly Style HeadlineTextCentered = new Style(Colors.PrimaryText, Theme.OPENSANS_LIGHT, 16, 1, 20, TextAlignment.Center);
			public static readonly Style MeterNumber = new Style(Colors.LightGrey, Theme.OPENSANS, 14);
			public static readonly Style MeterNumberCentered = new Style(Colors.LightGrey, Theme.OPENSANS, 14, 1, 20, TextAlignment.Center);
			public static readonly Style Unit = new Style(Colors.PrimaryText, Theme.OPENSANS_SEMIBOLD, 16);
			public static readonly Style UnitCentered = new Style(Colors.PrimaryText, Theme.OPENSANS_SEMIBOLD, 16, 1, 20, TextAlignment.Center);
			public static readonly Style SectionText = new Style(Colors.DarkGrey, Theme.OPENSANS_LIGHT, 24);
			public static readonly Style RadioButtonText = new Style(Colors.MultilineText, Theme.OPENSANS, 16, 1, 20);
			/// <summary>
			/// MeterDigit names every argument; at size 30 it is the largest font in this file,
			/// with a lineHeight of 1.
			/// </summary>
			public static readonly Style MeterDigit = new Style(textColor: Colors.DarkGrey, font: Theme.OPENSANS, fontSize: 30, lineHeightMultiplier: 1, lineHeight: 1, textAlignment: TextAlignment.Center);
		}

		/// <summary>
		/// Imprint text is a step smaller than Common's: headline 18 and body 14 against 22 and 16.
		/// </summary>
		public static class Imprint
		{
			public static readonly Style HeadlineText = new Style(Colors.HeadlineText, Theme.OPENSANS_LIGHT, 18);
			public static readonly Style PrimaryText = new Style(Colors.PrimaryText, Theme.OPENSANS, 14);
		}

		/// <summary>
		/// Both alert-sheet styles use white semibold text, differing only in size 20 versus 16.
		/// </summary>
		public static class AlertSheet
		{
			public static readonly Style HeadlineText = new Style(Colors.White, Theme.OPENSANS_SEMIBOLD, 20);
			public static readonly Style MessageText = new Style(Colors.White, Theme.OPENSANS_SEMIBOLD, 16);
		}

		/// <summary>
		/// Profile.FloatingLabel matches Common.HintText in every value, and Profile.InputText
		/// matches Common.InputText.
		/// </summary>
		public static class Profile
		{
			public static readonly Style Headline = new Style(Colors.InputText, Theme.OPENSANS_SEMIBOLD, 20);
			public static readonly Style Text = new Style(Colors.PrimaryText, Theme.OPENSANS, 16);
			public static readonly Style ButtonText = new Style(Colors.ButtonText, Theme.OPENSANS_SEMIBOLD, 16);
			public static readonly Style FloatingLabel = new Style(Colors.LightInputText, Theme.OPENSANS, 12, 1, 16);
			public static readonly Style InputText = new Style(Colors.InputText, Theme.OPENSANS, 16);
		}

		/// <summary>
		/// Disagio pairs black and blue variants sharing font and size, TextInput at 16 and SumText
		/// at semibold 24, with InputText for the black ones and SellalixGrey for the blue-named
		/// ones.
		/// </summary>
		public static class Disagio
		{
			public static readonly Style SmallLabel = new Style(Colors.InputText, Theme.OPENSANS, 12);
			/// <summary>
			/// ButtonLabel and InvertedButtonLabel share font, size, numbers and centering and
			/// differ only in White versus Blue.
			/// </summary>
			public static readonly Style ButtonLabel = new Style(Colors.White, Theme.OPENSANS_SEMIBOLD, 16, 1f, 20, TextAlignment.Center);
			public static readonly Style TextInputBlack = new Style(Colors.InputText, Theme.OPENSANS, 16);
			public static readonly Style TextInputBlue = new Style(Colors.SellalixGrey, Theme.OPENSANS, 16);
			public static readonly Style InvertedButtonLabel = new Style(Colors.Blue, Theme.OPENSANS_SEMIBOLD, 16, 1f, 20, TextAlignment.Center);
			public static readonly Style SumTextBlack = new Style(Colors.InputText, Theme.OPENSANS_SEMIBOLD, 24);
			public static readonly Style SumTextBlue = new Style(Colors.SellalixGrey, Theme.OPENSANS_SEMIBOLD, 24);
		}

		/// <summary>
		/// OnTheRoad styles mostly use size 14; SmallBody at 8 is the smallest font in this file
		/// and ClusterLabel at 28 the largest after Counter.MeterDigit.
		/// </summary>
		public static class OnTheRoad
		{
			public static readonly Style InfoTitleLabel = new Style(Colors.Blue, Theme.OPENSANS_SEMIBOLD, 14);
			public static readonly Style InfoAddressLabel = new Style(Colors.Blue, Theme.OPENSANS, 14);
			public static readonly Style ClusterLabel = new Style(Colors.White, Theme.OPENSANS_LIGHT, 28, 1f, 20, TextAlignment.Center);
			/// <summary>
			/// PageHeader passes -0.5f and 30 with centering, the same -0.5f that SubHeadlineText
			/// and Counter.SubHeader use.
			/// </summary>
			public static readonly Style PageHeader = new Style(Colors.HeadlineText, Theme.OPENSANS, 22, -0.5f, 30, TextAlignment.Center);
			public static readonly Style TextFieldPlaceholder = new Style(Colors.AverageGrey, Theme.OPENSANS, 16);
			public static readonly Style RadioItem = new Style(Colors.PrimaryText, Theme.OPENSANS, 16, 1f, 20);
			public static readonly Style BottomSheetHeader = new Style(Colors.SellalixGrey, Theme.OPENSANS_SEMIBOLD, 14);
			public static readonly Style BottomSheetAddress = new Style(Colors.SellalixGrey, Theme.OPENSANS, 14);
			public static readonly Style BottomSheetCellText = new Style(Colors.LightGrey, Theme.OPENSANS, 14, 1, 17);
			public static readonly Style SmallBody = new Style(Colors.LightGrey, Theme.OPENSANS, 8);
			public static readonly Style SlimeGreenText = new Style(Colors.SlimeGreen, Theme.OPENSANS_SEMIBOLD, 14);
			public static readonly Style CrazyLargeText = new Style(Colors.SellalixGrey, Theme.OPENSANS_LIGHT, 24);
			/// <summary>
			/// BottomSheetCellText and ParagraphHeader are the two entries passing 1 and 17;
			/// ParagraphText matches ParagraphHeader's color and size in the regular font.
			/// </summary>
			public static readonly Style ParagraphText = new Style(Colors.LightGrey, Theme.OPENSANS, 14);
			public static readonly Style ParagraphHeader = new Style(Colors.LightGrey, Theme.OPENSANS_SEMIBOLD, 14, 1, 17);
		}

		/// <summary>
		/// Contact.Section matches Counter.SectionText in font and size but uses LightGrey instead
		/// of DarkGrey.
		/// </summary>
		public static class Contact
		{
			public static readonly Style Section = new Style(Colors.LightGrey, Theme.OPENSANS_LIGHT, 24);
			public static readonly Style Subheadline = new Style(Colors.PrimaryText, Theme.OPENSANS_SEMIBOLD, 16);
			public static readonly Style SmallLabel = new Style(Colors.LightInputText, Theme.OPENSANS, 12);
		}

		/// <summary>
		/// Regio.Date passes an alignment directly after the size, and Title a single extra number,
		/// -0.3f; the other two entries stop at size.
		/// </summary>
		public static class Regio
		{
			public static readonly Style Category = new Style(Colors.WarmGrey, Theme.OPENSANS, 12);
			public static readonly Style Date = new Style(Colors.SellalixGrey, Theme.OPENSANS, 12, TextAlignment.End);
			public static readonly Style Title = new Style(Colors.SellalixGrey, Theme.OPENSANS, 18, -0.3f);
			public static readonly Style Subtitle = new Style(Colors.LightGrey, Theme.OPENSANS_LIGHT, 14);
		}

		/// <summary>
		/// Apps and Offers each hold a title and description pair, Apps in the light font
		/// throughout.
		/// </summary>
		public static class Apps
		{
			public static readonly Style Title = new Style(Colors.LightGrey, Theme.OPENSANS_LIGHT, 18);
			public static readonly Style Description = new Style(Colors.LightGrey, Theme.OPENSANS_LIGHT, 14);
		}

		public static class Offers
		{
			public static readonly Style Title = new Style(Colors.White, Theme.OPENSANS_LIGHT, 24);
			public static readonly Style Description = new Style(Colors.LightGrey, Theme.OPENSANS, 14);
		}

		public static class EnergyTricks
		{
			public static readonly Style SubscribeHint = new Style(Colors.SellalixGrey, Theme.OPENSANS, 12, TextAlignment.Center);
		}

		/// <summary>
		/// Start headlines share color and size 20, differing only in light versus semibold; the
		/// two button labels are white, light and centered at 16 and 12.
		/// </summary>
		public static class Start
		{
			public static readonly Style Headline = new Style(Colors.SellalixGrey, Theme.OPENSANS_LIGHT, 20);
			public static readonly Style HeadlineBig = new Style(Colors.SellalixGrey, Theme.OPENSANS_SEMIBOLD, 20);
			public static readonly Style ButtonLabel = new Style(Colors.White, Theme.OPENSANS_LIGHT, 16, TextAlignment.Center);
			public static readonly Style ButtonLabelSmall = new Style(Colors.White, Theme.OPENSANS_LIGHT, 12, TextAlignment.Center);
		}

		/// <summary>
		/// Garbage mixes positional and named arguments; named ones may come in any order, as in
		/// ShowCalendarText and NextCollection, which differ only in lineHeight 20 versus 21.
		/// </summary>
		public static class Garbage
		{
			public static readonly Style GarbageType = new Style(Colors.LightGrey, Theme.OPENSANS, 10, -0.2f, 12, TextAlignment.Center);
			public static readonly Style NotificationHeader = new Style(Colors.InputText, Theme.OPENSANS_SEMIBOLD, 18);
			public static readonly Style Notifications = new Style(Colors.PrimaryText, Theme.OPENSANS, 16, 0f, 21);
			public static readonly Style ShowCalendarText = new Style(textColor: Colors.PrimaryText, font: Theme.OPENSANS, fontSize: 16, textAlignment: TextAlignment.Center, lineHeight: 20, lineHeightMultiplier: 0f);
			public static readonly Style NextCollection = new Style(textColor: Colors.PrimaryText, font: Theme.OPENSANS, fontSize: 16, textAlignment: TextAlignment.Center, lineHeight: 21, lineHeightMultiplier: 0f);
			public static readonly Style Date = new Style(textColor: Colors.PrimaryText, font: Theme.OPENSANS, fontSize: 15);
			/// <summary>
			/// DateHeader gives size 23 positionally and then names only textAlignment.
			/// </summary>
			public static readonly Style DateHeader = new Style(Colors.PrimaryText, Theme.OPENSANS_SEMIBOLD, 23, textAlignment: TextAlignment.Center);
		}
	}
}
