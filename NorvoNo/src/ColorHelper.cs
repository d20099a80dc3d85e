/*
 * Provides RGB helpers: a weighted-brightness darkness test, fixed-step lightening and darkening
 * clamped to 0..255, and parsing of 6- or 8-digit hex colors.
 */
using System;
using System.Globalization;

namespace NorvoNo
{
	public static class ColorHelper
	{
		/// <summary>
		/// Step applied to each channel; for example, (230,100,0) lightens to (255,151,51).
		/// </summary>
		private const int SlightDelta = 51;
		/// <summary>
		/// Pure red gives 255*0.299≈76 and counts as dark; white gives 255 and does not.
		/// </summary>
		public static bool IsDark(int red, int green, int blue)
		{
			// http://stackoverflow.com/a/1855903/127449
			return (red * 0.299f + green * 0.587f + blue * 0.114f) < 186;
		}

		public static (int red, int green, int blue) LighterColor(int red, int green, int blue)
		{
			return new(
				Math.Min(red + SlightDelta, 255),
				Math.Min(green + SlightDelta, 255),
				Math.Min(blue + SlightDelta, 255)
			);
		}

		public static (int red, int green, int blue) DarkerColor(int red, int green, int blue)
		{
			return new(
				Math.Max(red - SlightDelta, 0),
				Math.Max(green - SlightDelta, 0),
				Math.Max(blue - SlightDelta, 0)
			);
		}

		/// <summary>
		/// Helper method to get RGB colors from a hex string.
		/// Supports prefixed '#' and alpha, but completes the returned
		/// results with 255 alpha if not present.
		/// </summary>
		/// <param name="hexString"></param>
		/// <returns>red, green, blue, alpha</returns>
		public static (int red, int green, int blue, int alpha) RgbaFromHex(string hexString)
		{
			// Only leading '#' characters are removed; non-hex characters make int.Parse throw
			// FormatException.
			hexString = hexString.TrimStart('#');

			if (hexString.Length == 6) {
				int alpha = 255;
				int red = int.Parse(hexString.Substring(0, 2), NumberStyles.HexNumber);
				int green = int.Parse(hexString.Substring(2, 2), NumberStyles.HexNumber);
				int blue = int.Parse(hexString.Substring(4, 2), NumberStyles.HexNumber);
				return new(red, green, blue, alpha);
			} else if (hexString.Length == 8) {
				// Eight digits are read alpha first, so "#FF336699" gives alpha 255, red 51, green
				// 102 and blue 153.
				int alpha = int.Parse(hexString.Substring(0, 2), NumberStyles.HexNumber);
				int red = int.Parse(hexString.Substring(2, 2), NumberStyles.HexNumber);
				int green = int.Parse(hexString.Substring(4, 2), NumberStyles.HexNumber);
				int blue = int.Parse(hexString.Substring(6, 2), NumberStyles.HexNumber);
				return (red, green, blue, alpha);
			}

			// Any other length, for example a 3-digit short form, is rejected.
			throw new ArgumentException($"A {nameof(hexString)} of length {hexString.Length} is not expected", nameof(hexString));
		}
	}
}
