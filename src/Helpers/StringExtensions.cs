using System;
using System.Globalization;
using System.Xml;

namespace Helpers
{
    public static class StringExtensions
    {
        /// <summary>
        /// A clock time from the server: "mm:ss", "hh:mm:ss" or an ISO-8601 duration such as
        /// "PT20M5S". Empty text is no time.
        /// </summary>
        public static TimeSpan ToTimeSpan(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return TimeSpan.Zero;
            }
            if (value.StartsWith("P"))
            {
                return XmlConvert.ToTimeSpan(value);
            }
            var parts = value.Split(':');
            return parts.Length == 2
                ? new TimeSpan(0, int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture))
                : TimeSpan.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
