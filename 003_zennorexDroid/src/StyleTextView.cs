/*
 * AppCompat text view implementing IStylable that takes text colour, size in scaled pixels and
 * font from a theme Style; Configure sets the text and then applies that style.
 * BaseExpandableSection and SettingsFragment use it for titles, descriptions and the link text.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using zennorex.Core.Theme;

using Xamarin.Forms.Platform.Android;

namespace zennorex.Droid
{
    public class StyleTextView : AppCompatTextView, IStylable
    {
        public StyleTextView (Context context) : base (context)
        {
        }

        public StyleTextView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public StyleTextView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }

        public void ApplyStyle (Style style)
        {
            SetTextColor (style.ForegroundColor.ToAndroid ());
            SetTextSize (ComplexUnitType.Sp, style.FontSize);
            FontUtil.SetFont(this, style.Font);
        }

        public void Configure (string text, Style style)
        {
            Text = text;
            ApplyStyle (style);
        }
    }
}
