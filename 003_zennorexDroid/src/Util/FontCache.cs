/*
 * Loads typefaces from the app's fonts assets once per name and serves later requests from a
 * static table shared by all callers.
 */
using Android.Content;
using Android.Graphics;
using System;
using System.Collections;

namespace zennorex.Droid.Util
{
	public class FontCache
	{
		private static Hashtable cache = new Hashtable();

		public static Typeface getTypeface(Context context, String font)
		{
			if (cache.Contains(font))
			{
				return (Typeface)cache[font];
			}

			Typeface typeface = null;

			try
			{
				typeface = Typeface.CreateFromAsset(context.Assets, "fonts/" + font + ".ttf");
			}
			catch (Java.Lang.RuntimeException)
			{
				Console.WriteLine("Couldn't load font: Assets/fonts/" + font + ".ttf");
			}

			// A failed load is cached as null, so later calls return null without retrying.
			cache[font] = typeface;
			return typeface;
		}
	}
}
