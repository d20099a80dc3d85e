/*
 * Gives grid layouts shorthand GridLength values and enum-based counts: All returns the last value
 * from Enum.GetValues plus one and Last returns that value, so an enum of 0, 1, 2 gives 3 and 2.
 */
using System;

using Xamarin.Forms;

namespace CSharpForMarkup {

    public static class EnumsForGridRowsAndColumns {

        public static GridLength Auto => GridLength.Auto;

        public static GridLength Star => GridLength.Star;

        public static int All<TEnum>() where TEnum : IConvertible {
            var enumValues = Enum.GetValues(typeof(TEnum));
            return (int)enumValues.GetValue(enumValues.Length - 1) + 1;
        }

        public static int Last<TEnum>() where TEnum : IConvertible {
            var enumValues = Enum.GetValues(typeof(TEnum));
            return (int)enumValues.GetValue(enumValues.Length - 1);
        }

    }

}
