/*
 * Converts .NET values to Java objects through JavaHolder and back. ToNetObject accepts only such
 * holders or null, and disposes the holder after reading it.
 */
using System;

namespace zennorex.Droid.Util
{
    public static class JavaNetExtensions
    {
        public static Java.Lang.Object ToJavaObject<TObject>(this TObject value)
        {
            // A null reference becomes null rather than a holder. Value-type defaults such as 0
            // are still wrapped.
            if (Equals(value, default(TObject)) && !typeof(TObject).IsValueType)
            {
                return null;
            }
            return new JavaHolder(value);
        }

        public static TObject ToNetObject<TObject>(this Java.Lang.Object value)
        {
            if (value == null)
            {
                return default(TObject);
            }
            if (!(value is JavaHolder))
            {
                throw new InvalidOperationException("Unable to convert to .NET object. Only Java.Lang.Object created with .ToJavaObject() can be converted.");
            }
            try
            {
                return (TObject)((JavaHolder)value).Instance;
            }
            finally
            {
                // Runs even when the cast fails, so the Java object cannot be reused after any
                // conversion attempt.
                value.Dispose();
            }
        }
    }
}
