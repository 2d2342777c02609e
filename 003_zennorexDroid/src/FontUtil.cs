/*
 * Sets a TextView's typeface from FontCache by font name; a null or empty name, or a lookup that
 * returns null, leaves the current typeface unchanged.
 */
using Android.Graphics;
using Android.Text;
using Android.Widget;
using zennorex.Droid.Util;

namespace zennorex.Droid
{
    public class FontUtil
    {
        public static void SetFont (TextView textView, string font)
        {
            if (!TextUtils.IsEmpty (font)) {
                var tf = FontCache.getTypeface (textView.Context, font);
                if (tf != null) {
                    textView.Typeface = tf;
                }
            }
        }
    }
}
