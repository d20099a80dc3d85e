/*
 * Converts a bound FieldValue to a visibility flag. The flag is true only when the value's
 * STRING_VALUE is neither null nor empty. Binding is one-way.
 */
using System;
using System.Globalization;

using NorvoNo.BL;
using Xamarin.Forms;

namespace NorvoNo
{
    public class FieldValueIsVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var f = value as FieldValue;
            if (f != null)
            {
                return !String.IsNullOrEmpty(f?.STRING_VALUE);
            }

            // Null values and values that are not FieldValue instances hide the element.
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
