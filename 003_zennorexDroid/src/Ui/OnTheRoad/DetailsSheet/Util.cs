/*
 * Adds a culture-aware, case-insensitive string comparison; the string it is called on must not be
 * null.
 */
using System;

namespace zennorex.Droid.Ui.OnTheRoad.DetailsSheet
{
    public static class Util
    {
        public static bool EqualsIgnoreCase(this string text, string text2)
        {
            return text.Equals(text2, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
