/*
 * Switches the context to the theme that the current theme's themeName attribute points to, if it
 * points to one.
 */
using System;
using Android.Content;
using Android.Util;

namespace zennorex.Droid.Util
{
    public class ThemeUtil
    {
        /// <summary>
        /// Reused by every call instead of allocating a new value.
        /// </summary>
        private static readonly TypedValue TYPED_VALUE = new TypedValue();

        public static void EnsureRuntimeTheme(Context context)
        {
            context.Theme.ResolveAttribute(Resource.Attribute.themeName, TYPED_VALUE, true);

            // Zero means the attribute resolved to no resource, so the current theme stays.
            if (TYPED_VALUE.ResourceId != 0)
            {
                context.SetTheme(TYPED_VALUE.ResourceId);
            }
        }
    }
}
