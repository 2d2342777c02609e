/*
 * Text input field that implements IStylable. ApplyStyle sets text colour, size in sp and font
 * from a theme Style, and Configure sets the text before applying the style. Unlike the checkbox
 * and radio button, its constructors add no setup of their own.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using Android.Util;
using zennorex.Core.Theme;
using Xamarin.Forms.Platform.Android;

namespace zennorex.Droid
{
    public class StyleEditText : TextInputEditText, IStylable
    {
        public StyleEditText(Context context) : base(context)
        {
        }

        public StyleEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public StyleEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public void ApplyStyle(Style style)
        {
            SetTextColor(style.ForegroundColor.ToAndroid());
            SetTextSize(ComplexUnitType.Sp, style.FontSize);
            FontUtil.SetFont(this, style.Font);
        }

        public void Configure(string text, Style style)
        {
            Text = text;
            ApplyStyle(style);
        }
    }
}
