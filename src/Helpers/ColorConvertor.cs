using System.Globalization;
using UnityEngine;

namespace Helpers
{
    public static class ColorConvertor
    {
        /// <summary>
        /// A colour from its hex text, "RRGGBB" with or without "#"; anything else is white.
        /// </summary>
        public static Color RGBFromString(string hex)
        {
            int rgb;
            if (string.IsNullOrEmpty(hex) || !int.TryParse(hex.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
            {
                return Color.white;
            }
            return new Color32((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb, 255);
        }
    }
}
