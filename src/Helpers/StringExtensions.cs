using System;
using System.Globalization;

namespace Helpers
{
    public static class StringExtensions
    {
        /// <summary>
        /// A clock time from the server: "mm:ss" or "hh:mm:ss". Empty text is no time.
        /// </summary>
        public static TimeSpan ToTimeSpan(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return TimeSpan.Zero;
            }
            var parts = value.Split(':');
            return parts.Length == 2
                ? new TimeSpan(0, int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture))
                : TimeSpan.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
