/*
 * Declares a one-way conversion from object to object, as its own type in zennorex.Core.
 */
using System;

namespace zennorex.Core
{
    public interface IValueConverter
    {
        object Convert (object value);
    }
}
