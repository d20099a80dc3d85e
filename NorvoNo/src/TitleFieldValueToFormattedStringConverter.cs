/*
 * Formats a title FieldValue for display. When bolding is on, it returns a formatted string with
 * the first word bold and the rest plain. Otherwise it returns the raw text.
 */
using System;
using System.Globalization;
using System.Linq;

using NorvoNo.BL;
using Xamarin.Forms;

namespace NorvoNo
{
    public class TitleFieldValueToFormattedStringConverter : IValueConverter
    {
        private readonly bool boldFirstWord;

        /// <summary>
        /// The flag is fixed per converter instance, so lists that need both styles need two
        /// converters.
        /// </summary>
        public TitleFieldValueToFormattedStringConverter(bool boldFirstWord)
        {
            this.boldFirstWord = boldFirstWord;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var f = value as FieldValue;
            // A null value, a non-FieldValue value, or an empty STRING_VALUE gives null.
            if (f != null && !String.IsNullOrEmpty(f.STRING_VALUE))
            {
                if (boldFirstWord)
                {
                    // The split is only on single spaces, so tabs stay inside words. For "Acme
                    // Corp Ltd", first is "Acme" and rest is "Corp Ltd".
                    var words = f.STRING_VALUE.Split(' ');
                    string first = String.Empty;
                    if (words.Count() >= 1)
                        first = words[0];
                    string rest;
                    // With one word, for example "Acme", rest becomes an empty string, because
                    // Skip(1) leaves nothing to join.
                    if (words.Count() == 2)
                        rest = words[1];
                    else
                        rest = String.Join(" ", words.Skip(1).Take(words.Count() - 1));

                    // The two spans are concatenated as given, with no separator added between
                    // them.
                    return new FormattedString
                    {
                        Spans =
                        {
                            new Span
                            {
                                FontAttributes = FontAttributes.Bold,
                                Text = first
                            },
                            new Span
                            {
                                Text = rest
                            }
                        }
                    };
                }
                else
                {
                    return f.STRING_VALUE;
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
