/*
 * Converts between DateTime values and whole milliseconds since the Unix epoch: Millis goes
 * through UTC and FromMillis returns local time.
 */
using System;

namespace zennorex.Core.Extensions
    {
    public static class DateTimeExtensions
        {
        public static long Millis(this DateTime date)
            {
            DateTime utcTime = date.ToUniversalTime();
            TimeSpan diff = utcTime - new DateTime(1970, 1, 1);
            // The cast truncates fractions, so 1.9 ms becomes 1.
            return (long)diff.TotalMilliseconds;
            }

        public static DateTime FromMillis(this long millis)
            {
            DateTime date = new DateTime(1970, 1, 1);
            date = date.AddMilliseconds(millis);
            return date.ToLocalTime();
            }
        }
    }
