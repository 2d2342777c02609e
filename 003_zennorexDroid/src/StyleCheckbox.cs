/*
 * Checkbox whose box is tinted Mint in every state. It takes a theme Style for text colour, size
 * in sp and font, and Configure sets the text first and then the style.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using zennorex.Core.Theme;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Android.Runtime;
using Android.Content.Res;
using Android.Support.V4.Widget;

namespace zennorex.Droid
{
    public class StyleCheckbox : AppCompatCheckBox
    {
        public StyleCheckbox(Context context) : base(context)
        {
            init();
        }

        public StyleCheckbox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            init();
        }

        public StyleCheckbox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            init();
        }

        protected void init()
        {
            // The state list is matched in order: the first row matches checked and the empty row
            // matches any other state. Both give Mint, so the tint never changes with checking.
            int[][] states =  new[] { new[] { global::Android.Resource.Attribute.StateChecked }, new int[0] };
            int[] colors = new[] { (int)Colors.Mint.ToAndroid(), (int)Colors.Mint.ToAndroid() };
            CompoundButtonCompat.SetButtonTintList(this, new ColorStateList(states, colors));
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
