/*
 * Converts a bound FieldValue to its STRING_VALUE for display, and gives null for anything else.
 * Binding is one-way, because converting back throws.
 */
using System;
using System.Globalization;

using NorvoNo.BL;
using Xamarin.Forms;

namespace NorvoNo
{
    public class FieldValueToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var f = value as FieldValue;
            if (f != null)
            {
                return f.STRING_VALUE;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
