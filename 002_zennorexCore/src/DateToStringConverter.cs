/*
 * Formats a nullable date value as a local-time day.month.year string for display.
 */
using System;
using System.Globalization;

[assembly: Xamarin.Forms.Dependency(typeof(zennorex.Core.DateToStringConverter))]

namespace zennorex.Core
{
	public class DateToStringConverter : IValueConverter
	{
		public object Convert (object value)
		{
			if (value == null) {
				return String.Empty;
			} else {
				// Anything not boxed as a DateTime throws on this cast.
				return ((DateTime)value).ToLocalTime().ToString("dd.MM.yyyy");
			}
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException ();
		}
	}
}
