/*
 * An Android AutoCompleteTextView that takes the app's Style for text color, size in sp and font;
 * GarbageFragment uses it as the street search field.
 */
using Android.Content;
using Android.Util;
using zennorex.Core;
using zennorex.Core.Theme;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AndroidApp = Android.App.Application;
using Style = zennorex.Core.Theme.Style;

namespace zennorex.Droid
{
    public class StyleAutoCompleteTextView : Android.Widget.AutoCompleteTextView, IStylable
    {


        /// <summary>
        /// Standard view constructors; layout inflation uses the one with context and attributes.
        /// </summary>
        public StyleAutoCompleteTextView(Context context) : base(context)
        {

        }

        public StyleAutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        public StyleAutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {

        }

        public void ApplyStyle(Style style)
        {
            this.SetTextColor(style.ForegroundColor.ToAndroid());
            // Sp units scale the size with the user's font-size setting.
            this.SetTextSize(ComplexUnitType.Sp, style.FontSize);
            FontUtil.SetFont(this, style.Font);
        }

        public void Configure(string text, Style style)
        {
            this.Text = text;
            this.ApplyStyle(style);
        }
    }
}
