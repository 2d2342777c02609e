/*
 * Radio button tinted Blue in every state, with the same ApplyStyle and Configure pair as the
 * other styled widgets: text colour, size in scaled pixels and font come from a theme Style.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Exception = System.Exception;
using Android.Content.Res;
using Android.Support.V4.Widget;
using Android.Util;
using zennorex.Core.Theme;
using Xamarin.Forms.Platform.Android;

namespace zennorex.Droid
{
    public class StyleRadioButton : AppCompatRadioButton
    {
        public StyleRadioButton(Context context) : base(context)
        {
            init();
        }

        public StyleRadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            init();
        }

        public StyleRadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            init();
        }

        protected void init()
        {
            // The checked row is matched first and the empty row catches all other states. Both
            // map to Blue, so the button tint stays the same whether checked or not.
            int[][] states = new[] { new[] { global::Android.Resource.Attribute.StateChecked }, new int[0] };
            int[] colors = new[] { (int)Colors.Blue.ToAndroid(), (int)Colors.Blue.ToAndroid() };
            CompoundButtonCompat.SetButtonTintList(this, new ColorStateList(states, colors));
        }

        public void ApplyStyle(Style style)
        {
            SetTextColor(style.ForegroundColor.ToAndroid());
            SetTextSize(ComplexUnitType.Sp, style.FontSize);
            FontUtil.SetFont(this, style.Font);
        }

        /// <summary>
        /// Text is assigned before the style, which then sets colour, size and font on it.
        /// </summary>
        public void Configure(string text, Style style)
        {
            Text = text;
            ApplyStyle(style);
        }
    }
}
