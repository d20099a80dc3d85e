/*
 * Color helpers for Android.Graphics.Color. The checks on darkness and the lighter or darker
 * shades are delegated to ColorHelper using the red, green and blue bytes. These methods, together
 * with ColorWithHalfAlpha, accept only fully opaque colors and throw ArgumentException otherwise.
 * ColorWithAlpha instead replaces the alpha byte of any color.
 */
using Android.Graphics;
using System;

namespace NorvoNo.Shared.Droid
{
    public static class AndroidColorExtensions
    {
        public static bool IsDark(this Color color)
        {
            if (color.A != 255)
            {
                throw new ArgumentException("Colors with alpha not supported here");
            }

            return ColorHelper.IsDark(color.R, color.G, color.B);
        }

        public static Color ColorWithHalfAlpha(this Color color)
        {
            if (color.A != 255)
            {
                throw new ArgumentException("Colors that already have alpha are not supported here");
            }

            // Alpha 128 is half of 255, rounded up. For example, opaque 0xFF336699 becomes
            // 0x80336699.
            return Color.Argb(128, color.R, color.G, color.B);
        }

        public static Color LighterColor(this Color color)
        {
            if (color.A != 255)
            {
                throw new ArgumentException("Colors with alpha not supported here");
            }

            var (r, g, b) = ColorHelper.LighterColor(color.R, color.G, color.B);
            return Color.Rgb(r, g, b);
        }

        public static Color DarkerColor(this Color color)
        {
            if (color.A != 255)
            {
                throw new ArgumentException("Colors with alpha not supported here");
            }

            var (r, g, b) = ColorHelper.DarkerColor(color.R, color.G, color.B);
            return Color.Rgb(r, g, b);

        }

        public static Color ColorWithAlpha(this Color color, int alpha)
        {
            // The mask keeps the RGB bits, and the shift places alpha in the top byte. Only the
            // low 8 bits of alpha survive the shift, so alpha 0x40 on 0xFF336699 gives 0x40336699,
            // while 256 gives alpha 0.
            return new Color((alpha << 24) | (0xffffff & color.ToArgb()));
        }
    }
}
