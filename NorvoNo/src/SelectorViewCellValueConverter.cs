/*
 * Turns a bound value into display text. A KeyValuePair is first reduced to its Value through
 * reflection, so KeyValuePair<int,string>(3, "Red") gives "Red". Null gives null, and anything
 * else gives its ToString().
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NorvoNo
{
public class SelectorViewCellValueConverter : IValueConverter
{
public SelectorViewCellValueConverter()
{
}

public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
{
var vt = value?.GetType();

if (vt?.IsGenericType == true && vt.GetGenericTypeDefinition() == typeof(KeyValuePair<,>))
{
var kvpTypeArgs = vt.GetGenericArguments();
var valueProp = vt.GetProperty("Value");
value = valueProp.GetValue(value);
}

if (value == null)
{
return null;
}

return value.ToString();
}

/// <summary>
/// Returns the value unchanged.
/// </summary>
public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
{
return value;
}
}
}
