/*
 * Builds styled text from a format string by replacing each "{n}" placeholder with the matching
 * StyledText argument and appending the literal text between placeholders as plain strings. The
 * resource-name overload localizes the format first, then uses the string overload.
 */
using System;

namespace NorvoNo.Presentation
{
    public static class StyledTextExtensions
    {
        public static StyledText FormatStyled(this ResourceName formatName, params StyledText[] values)
        {
            return formatName.ToLocalized().FormatStyled(values);
        }

        public static StyledText FormatStyled(this string format, params StyledText[] values)
        {
            var builder = new StyledTextBuilder();

            var startIndex = 0;
            do
            {
                // For "a {0} b" with one value, idx is 2, so "a " is appended, then the value, and
                // the loop resumes at 5 to append " b".
                var idx = format.IndexOf('{', startIndex);

                var prev = idx >= 0 ? format.Substring(startIndex, idx - startIndex) : format.Substring(startIndex);
                if (!string.IsNullOrEmpty(prev))
                {
                    builder.Append(prev);
                }

                if (idx < 0)
                    break;

                var endIdx = format.IndexOf('}', idx);
                // A missing '}' makes IndexOf return -1, which is below idx, so the format string
                // is rejected here.
                if (endIdx < idx)
                    throw new ArgumentException("The format string '" + format + "' is invalid");

                var sParameter = format.Substring(idx + 1, endIdx - idx - 1);
                int parameter;

                if (!int.TryParse(sParameter, out parameter))
                    throw new ArgumentException("The format parameter '" + sParameter + "' is not an integer");

                if (parameter < 0 || parameter >= values.Length)
                    throw new IndexOutOfRangeException(string.Format("The parameter's index '{0}' is out of range", parameter));

                builder.Append(values[parameter]);

                startIndex = endIdx + 1;
            }
            while (startIndex < format.Length);

            return builder.Text;
        }
    }
}
