/*
 * Formats a boxed DateTime for display, converted to local time, as day.month.year
 * hours:minutes:seconds; null becomes an empty string and any other type throws
 * InvalidCastException.
 */
using System;
using Xamarin.Forms;

namespace zennorex.Core
{
    public class DateTimeToStringConverter : IValueConverter
    {
        public Object Convert(Object value)
        {
            if (value == null)
            	return string.Empty;
			else
				return ((DateTime)value).ToLocalTime().ToString("dd.MM.yyyy HH:mm:ss");
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter,
        System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
