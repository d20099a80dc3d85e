/*
 * Extension methods over strings that strip and test HTML, parse comma-separated numbers, dates
 * and enum values, trim and chunk text, normalize URLs and phone numbers, and detect SQL where
 * clauses and app links. Shared state is limited to the static entity table read by StripHTML and
 * the two static phone regexes read by ToPhoneNumber. ContainsWhereClause relies on
 * GetCloseParenthesisIndex to skip parenthesized sections, and ReplaceRelativeLinks rewrites
 * relative detail links into the app link form that TryParseRelatedObject later parses. The array
 * and list converters materialize the lazy ToLongEnumerable or ToIntEnumerable.
 */
using HtmlAgilityPack;
using NorvoNo.BL;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using static NorvoNo.AlrivanServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace NorvoNo
{
    public static class StringExtensions
    {
        /// <summary>
        /// Default chunk length used by ToChunked.
        /// </summary>
        private const int DefaultChunkSize = 1023;
        /// <summary>
        /// ToPhoneNumber discards candidates shorter than this after non-number characters are
        /// stripped.
        /// </summary>
        private const int MinimumPhoneNumberLength = 6;

        /// <summary>
        /// Entity table for StripHTML; keys are matched exactly and case-sensitively, so
        /// "&amp;NBSP;" has no entry and is kept as written.
        /// </summary>
        private static Dictionary<string, string> HtmlAmpReplacements = new Dictionary<string, string>
        {
            { "&nbsp;", " " },
            { "&lt;", "<" },
            { "&gt;", ">" },
            { "&cent;", "¢" },
            { "&pound;", "£" },
            { "&yen;", "¥" },
            { "&euro;", "€" },
            { "&copy;", "©" },
            { "&reg;", "®" }
        };

        /// <summary>
        /// Finds a phone-like run: an optional plus, a digit, at least four digits or separators,
        /// and a final digit, hash or star.
        /// </summary>
        private static readonly Regex phoneNumberRegEx = new Regex("\\+?\\d+?[\\s\\d-\\.\\(\\);,#\\*]{4,}[\\d#\\*]+", RegexOptions.IgnoreCase);
        /// <summary>
        /// Matches every character that is not a digit, semicolon, comma, hash, star or plus;
        /// ToPhoneNumber deletes these.
        /// </summary>
        private static readonly Regex notNumberRegEx = new Regex("[^\\d;,#\\*\\+]", RegexOptions.IgnoreCase);

        /// <summary>
        /// Remove all html tag from text
        /// </summary>
        /// <param name="text"></param>
        /// <param name="removeLineBreaks"></param>
        /// <returns></returns>
        public static string StripHTML(this string text, bool removeLineBreaks = true)
        {
            // Null passes through rather than throwing.
            if (text == null) return null;

            var htmlRemovalRegex = new Regex("<[^>]+>", RegexOptions.IgnoreCase);
            // Tags are removed before entities, so any entity inside an attribute disappears with
            // its tag; e.g. "<p>a&nbsp;b</p>\r\n" becomes "a&nbsp;b\r\n" here and "a b" at the
            // end.
            string stripped = string.IsNullOrWhiteSpace(text) ? text : htmlRemovalRegex.Replace(text, "");

            var entityRemovalRegex = new Regex("&[^;]+;", RegexOptions.IgnoreCase);
            // Known entities are replaced from the table; an unknown entity such as "&amp;" is
            // returned unchanged.
            stripped = entityRemovalRegex.Replace(stripped, match =>
            {
                if (!HtmlAmpReplacements.TryGetValue(match.Value, out var replacement))
                {
                    replacement = match.Value;
                }
                return replacement;
            });

            // We remove \r, since it can be added to a \r\n break.
            stripped = stripped.Replace("\r", "");
            // Only newlines are trimmed from the ends; spaces are left in place.
            stripped = stripped.Trim('\n');
            // With removeLineBreaks false, inner newlines survive, but carriage returns are
            // already gone.
            return removeLineBreaks ? stripped.Replace("\n", "") : stripped;
        }

        /// <summary>
        /// Checks whether the given string contains any html
        /// </summary>
        public static bool ContainsHtml(this string text, bool excludeSingleParagraphTag = false)
        {
            // Needs a lowercase letter right after '<' and a '>' anywhere later, so "<br>" counts
            // while "<P>" alone does not.
            var htmlTagRegex = new Regex(@"<[a-z][\s\S]*>", RegexOptions.Compiled);
            var c = !string.IsNullOrWhiteSpace(text) && htmlTagRegex.IsMatch(text);
            if (c && excludeSingleParagraphTag)
            {
                var t = text.Trim();
                var ps = "<p>";
                var pe = "</p>";
                // Only one outer paragraph wrapper is peeled: "<p>hi</p>" leaves "hi" and gives
                // false, but "<p>a</p><p>b</p>" leaves "a</p><p>b", which still matches and stays
                // true.
                if (t.StartsWith(ps) && t.EndsWith(pe))
                {
                    t = t.Substring(ps.Length, t.Length - ps.Length);
                    t = t.Substring(0, t.Length - pe.Length);
                    c = htmlTagRegex.IsMatch(t);
                }
            }
            return c;
        }

        public static long[] ToLongArray(this string values)
        {
            // Unparsable items are skipped, so "1,x,3" yields [1, 3]; null or empty gives an empty
            // array.
            return values.ToLongEnumerable().ToArray();
        }

        /// <summary>
        /// Try to parse a date or return a default date.
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime ParseDate(this string date)
        {
            try
            {
                // Null skips parsing and returns the default without a warning; a string
                // DateTime.Parse rejects is reported as a warning and also yields the default.
                if (date != null)
                {
                    // Parsing follows the current culture.
                    return DateTime.Parse(date);
                }
            }
            catch (Exception ex)
            {
                CrashReporter.ReportWarning(ex);
            }

            // Equals DateTime.MinValue.
            return new DateTime();
        }

        public static List<long> ToLongList(this string values)
        {
            return values.ToLongEnumerable().ToList();
        }

        public static IEnumerable<long> ToLongEnumerable(this string values)
        {
            // Iteration is deferred; nothing is split until the caller enumerates.
            if (string.IsNullOrEmpty(values))
            {
                yield break;
            }

            foreach (var item in values.Split(','))
            {
                // long.TryParse accepts surrounding whitespace, so " 2" gives 2, while empty items
                // such as the middle of "1,,2" are skipped.
                if (long.TryParse(item, out var value))
                {
                    yield return value;
                }
            }
        }

        public static List<int> ToIntList(this string values)
        {
            return values.ToIntEnumerable().ToList();
        }

        public static IEnumerable<int> ToIntEnumerable(this string values)
        {
            if (string.IsNullOrEmpty(values))
            {
                yield break;
            }

            foreach (var item in values.Split(','))
            {
                // Same rules as ToLongEnumerable, but values outside the int range are skipped as
                // unparsable.
                if (int.TryParse(item, out var value))
                {
                    yield return value;
                }
            }
        }

        public static int ToInt(this string text)
        {
            double numberAsDouble = 0;
            // Parsing through double accepts decimals: with '.' as the culture's separator, "3.7"
            // gives 3 and "-2.5" gives -3 because of Math.Floor; a failed parse leaves 0.
            if (double.TryParse(text, out numberAsDouble))
            {
                numberAsDouble = Math.Floor(numberAsDouble);
            }

            return (int)numberAsDouble;
        }

        public static long ToLong(this string text)
        {
            double numberAsDouble = 0;
            // Same as ToInt, cast to long instead.
            if (double.TryParse(text, out numberAsDouble))
            {
                numberAsDouble = Math.Floor(numberAsDouble);
            }

            return (long)numberAsDouble;
        }

        public static string ReplaceFirst(this string text, string search, string replace)
        {
            // IndexOf(string) compares with the current culture; an empty search matches at 0, so
            // replace is inserted at the front.
            int pos = text.IndexOf(search);

            if (pos < 0) return text;

            // Only the first occurrence is replaced.
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        public static string AppendDots(this string text)
        {
            return text + " ...";
        }

        /// <summary>
        /// Returns a <see cref="MethodInfo"/> where the type of the method has been resolved using the given name.
        /// </summary>
        public static MethodInfo FullNameToMethodInfo(this string fullName, Assembly assembly = null)
        {
            if (assembly == null)
            {
                // Without an explicit assembly, names starting with the platform app or unit test
                // prefixes resolve in the app assembly and all others in the core assembly.
                if (fullName.StartsWith("AlrivanAndroidApp", StringComparison.Ordinal)
                    || fullName.StartsWith("NorvoNo.iOS", StringComparison.Ordinal)
                    || fullName.StartsWith("NorvoNo.UnitTest", StringComparison.Ordinal))
                {
                    assembly = AssemblyHelper.AppAssembly;
                }
                else
                {
                    assembly = AssemblyHelper.Core;
                }
            }

            // Expects "Namespace.Type:Method"; without a colon, parts[1] throws
            // IndexOutOfRangeException.
            var parts = fullName.Split(new[] { ':' });
            // GetType with throwOnError true throws when the type is missing, whereas GetMethod
            // returns null for a missing method; FlattenHierarchy also finds public static methods
            // declared on base types.
            return Type.GetType(Assembly.CreateQualifiedName(assembly.FullName, parts[0]), true)
                       .GetMethod(parts[1],
                        BindingFlags.Public
                        | BindingFlags.Static
                        | BindingFlags.FlattenHierarchy);
        }

        /// <summary>
        /// Checks if the given sql statement contains where clause
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static bool ContainsWhereClause(this string sql)
        {
            // Whole-word, case-insensitive "where"; since \w includes letters, digits and
            // underscore, "somewhere" and "where_id" are rejected.
            Regex isWhereRegEx = new Regex(@"(?<!\w)where(?!\w)", RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);

            // Quick exit when the word appears nowhere, inside parentheses or not.
            if (!isWhereRegEx.IsMatch(sql))
            {
                return false; // filter out inputs with no where clause
            }

            bool containsClause = false;
            int nextIndex = 0;
            // Scans the top-level text between parenthesized groups, skipping each group whole, so
            // only a where outside parentheses counts; e.g. "select * from (select a from t where
            // b) x" returns false.
            do
            {
                int parenthesisOpenIndex = sql.IndexOf("(", nextIndex);
                if (parenthesisOpenIndex == -1)
                {
                    // No further '(': test the remaining text and stop.
                    containsClause = isWhereRegEx.IsMatch(
                        input: sql,
                        startat: nextIndex);
                    break;
                }

                // Tests only the text before the next '('.
                containsClause = isWhereRegEx.Match(
                    input: sql,
                    beginning: nextIndex,
                    length: parenthesisOpenIndex - nextIndex).Success;
                if (containsClause)
                {
                    break;
                }

                // Jumps past the matching ')'; an unbalanced '(' makes GetCloseParenthesisIndex
                // throw, and so does a '(' as the last character, since startIndex then equals the
                // length.
                nextIndex = GetCloseParenthesisIndex(sql, parenthesisOpenIndex + 1) + 1;
            }
            while (nextIndex < sql.Length);

            return containsClause;
        }

        /// <summary>
        /// Returns the index of the ')' that balances a '(' just before startIndex, counting nested
        /// pairs; e.g. "(a(b)c)" with startIndex 1 returns 6.
        /// </summary>
        private static int GetCloseParenthesisIndex(string sql, int startIndex)
        {
            if (startIndex < 0 || startIndex >= sql.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(startIndex));
            }

            int closeIndex = -1;
            // Starts at 1 because the opening parenthesis lies before startIndex.
            int parenthesisDepth = 1;
            for (int i = startIndex; i < sql.Length; i++)
            {
                if (sql[i] == '(')
                {
                    parenthesisDepth++;
                }
                else if (sql[i] == ')')
                {
                    parenthesisDepth--;
                    if (parenthesisDepth == 0)
                    {
                        closeIndex = i;
                        break;
                    }
                }
            }

            if (closeIndex == -1)
            {
                throw new ArgumentOutOfRangeException(nameof(sql), "Unclosed parenthesis.");
            }

            return closeIndex;
        }

        public static string FirstXCharacters(this string text, int x, bool withEllipsis = false)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }

            if (x < 0)
            {
                throw new ArgumentException("Cannot be less than 0", nameof(x));
            }

            string value;
            // Text no longer than x is returned unchanged, with no ellipsis.
            if (text.Length > x)
            {
                if (withEllipsis)
                {
                    const int ellipsisLength = 3;
                    // The ellipsis takes three of the x characters: "abcdefgh" with x 5 gives
                    // "ab...".
                    int xWithoutEllipsisLength = Math.Max(x - ellipsisLength, 0);
                    value = text.Substring(0, xWithoutEllipsisLength) + "...";

                    // in the case that x <= 3
                    if (value.Length > x)
                    {
                        // For x under 3 the result is only dots, e.g. x 2 gives "..".
                        value = value.Substring(0, x);
                    }
                }
                else
                {
                    value = text.Substring(0, x);
                }
            }
            else
            {
                value = text;
            }

            return value;
        }

        public static string ParseImageUrlFileName(this string imageUrl, int instanceId)
        {
            // this maks sure we'll get the actual file name and not some value set in the querystirng
            if (string.IsNullOrEmpty(imageUrl) || instanceId.ToString().Length > imageUrl.Length)
            {
                return string.Empty;
            }

            // :uploads:{account}:{instanceId}:{type}:/{fileName}
            string searchString = string.Format("{0}/", instanceId);
            // Returns everything after the first "{instanceId}/", e.g. instanceId 42 and
            // ".../42/photo.jpg" give "photo.jpg".
            int instanceIdIndex = imageUrl.IndexOf(searchString, StringComparison.Ordinal);

            return imageUrl.Substring(instanceIdIndex + searchString.Length);
        }

        public static bool IsNumeric(this string data)
        {
            // True when at least one digit appears anywhere, so "a1" counts; the whole string need
            // not be numeric.
            var regex = new Regex("\\d");
            return regex.Match(data).Success;
        }

        public static bool IsContentAudioRecording(this string contentType)
        {
            // Case-sensitive prefix test on the content type.
            return !string.IsNullOrEmpty(contentType) && contentType.StartsWith("audio/");
        }

        public static string AddUriSchemeIfNotExists(this string url)
        {
            // can it be converted to Uri at this point?
            if (string.IsNullOrEmpty(url) || url.Contains(Uri.SchemeDelimiter))
            {
                // Anything already holding "://" keeps its scheme untouched.
                return url;
            }

            const string phonePrefix = "tel:";
            const string smsPrefix = "smsto:";
            const string mailPrefix = "mailto:";

            if (url.StartsWith(phonePrefix, StringComparison.OrdinalIgnoreCase)
                || url.StartsWith(smsPrefix, StringComparison.OrdinalIgnoreCase))
            {
                // remove tel and smsto uppercase
                int indexOfDelimiter = url.IndexOf(":");
                // Only the scheme is lowercased: "TEL:+1 555" becomes "tel:+1 555".
                return url.Substring(0, indexOfDelimiter).ToLower() + url.Substring(indexOfDelimiter);
            }

            if (url.StartsWith(mailPrefix, StringComparison.OrdinalIgnoreCase))
            {
                // remove mailto uppercase
                int indexOfDelimiter = url.IndexOf(":");
                return url.Substring(0, indexOfDelimiter).ToLower() + url.Substring(indexOfDelimiter);
            }

            // if it hasn't url scheme, it must be a web url then
            return "http://" + url;
        }

        public static StyledText ToStyled(this string text, TextStyle style)
        {
            // A single range covers the whole text with one style.
            return new StyledText
            {
                Ranges = new List<TextRangeStyle>
                {
                    new TextRangeStyle
                    {
                        Text = text,
                        Attributes = new TextAttributes
                        {
                            Style = style
                        }
                    }
                }
            };
        }

        public static TaskRecurrence ToTaskRecurrence(this string value)
        {
            // Matching ignores case; null, empty or unknown values fall back to NONREPEATING.
            if (!string.IsNullOrEmpty(value) && Enum.TryParse(value, true, out TaskRecurrence recurrence))
            {
                return recurrence;
            }

            return TaskRecurrence.NONREPEATING;
        }

        public static string GetChunk(this string text, int startIndex, int chunkSize)
        {
            // When chunkSize or fewer characters remain, the rest is returned; at startIndex equal
            // to the length this is an empty string, and beyond it Substring throws.
            if (startIndex + chunkSize < text.Length)
            {
                return text.Substring(startIndex, chunkSize);
            }
            else
            {
                return text.Substring(startIndex);
            }
        }

        public static List<string> ToChunked(this string text, int chunkSize = DefaultChunkSize)
        {
            int startIndex = 0;
            string chunk;
            var result = new List<string>();
            // Loops while full chunks come back; e.g. 2500 characters with size 1023 give 1023,
            // 1023 and 454.
            while ((chunk = text.GetChunk(startIndex, chunkSize)).Length == chunkSize)
            {
                result.Add(chunk);
                startIndex += chunkSize;
            }

            // A trailing empty chunk is dropped, except that empty text yields one empty chunk so
            // the list is never empty.
            if (chunk.Length > 0 || result.Count == 0)
            {
                result.Add(chunk);
            }

            return result;
        }

        public static string AddMarketingQueryString(this string url, string campaign, string medium = "product")
        {
            if (string.IsNullOrWhiteSpace(campaign))
            {
                throw new ArgumentException("Campaign should have a value.", nameof(campaign));
            }

            // utm_source comes from the current platform.
            string source = PlatformResolver.Platform.ToUTMSource();

            // Values are inserted verbatim after a '?'.
            return $"{url}?utm_medium={medium}&utm_campaign={campaign}&utm_source={source}";
        }

        public static bool Contains(this string s, string value, StringComparison comparisonType)
        {
            // A null or empty s returns false even for an empty value, while a non-empty s always
            // contains the empty value.
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }

            if (value == null)
            {
                return false;
            }

            if (value.Length == 0)
            {
                return true;
            }

            return s.IndexOf(value, comparisonType) >= 0;
        }

        public static bool Contains(
            this IEnumerable<string> items,
            string value,
            StringComparison stringComparison)
        {
            StringComparer comparer;
            // Maps each StringComparison to the equivalent StringComparer so LINQ Contains can use
            // it; values outside the six cases throw NotImplementedException.
            switch (stringComparison)
            {
                case StringComparison.CurrentCulture:
                    {
                        comparer = StringComparer.CurrentCulture;
                        break;
                    }

                case StringComparison.CurrentCultureIgnoreCase:
                    {
                        comparer = StringComparer.CurrentCultureIgnoreCase;
                        break;
                    }

                case StringComparison.InvariantCulture:
                    {
                        comparer = StringComparer.InvariantCulture;
                        break;
                    }

                case StringComparison.InvariantCultureIgnoreCase:
                    {
                        comparer = StringComparer.InvariantCultureIgnoreCase;
                        break;
                    }

                case StringComparison.Ordinal:
                    {
                        comparer = StringComparer.Ordinal;
                        break;
                    }

                case StringComparison.OrdinalIgnoreCase:
                    {
                        comparer = StringComparer.OrdinalIgnoreCase;
                        break;
                    }

                default:
                    {
                        throw new NotImplementedException();
                    }
            }

            return items.Contains(value, comparer);
        }

        public static ObjectType FieldForToObjectType(this string fieldFor)
        {
            if (fieldFor == null)
            {
                throw new ArgumentNullException(nameof(fieldFor));
            }

            ObjectType objectType;
            string upperName = fieldFor.ToUpperInvariant();
            // Both spellings map to Organisation before the general conversion; the check ignores
            // case.
            if (upperName == "ORGANISATION" || upperName == "ORGANIZATION")
            {
                objectType = ObjectType.Organisation;
            }
            else
            {
                objectType = fieldFor.ToObjectType();
            }

            return objectType;
        }

        public static string ExpandFilterExpression(this string filterExpression, Type parentTableType, string parentTableName)
        {
            if (filterExpression == null)
            {
                throw new ArgumentNullException(nameof(filterExpression));
            }

            // Only expressions with a "{0}" placeholder need the parent arguments; others pass
            // through even when those arguments are null.
            if (filterExpression.Contains("{0}"))
            {
                if (parentTableName == null)
                {
                    throw new ArgumentNullException(nameof(parentTableName));
                }

                if (parentTableType == null)
                {
                    throw new ArgumentNullException(nameof(parentTableType));
                }

                var expressionArg = parentTableName;
                // For Entity parents, the prefix reported by GetTableNamePrefix is cut off so only
                // the remaining table name fills the placeholder.
                if (parentTableType == typeof(Entity))
                {
                    expressionArg = parentTableName.Substring(parentTableName.GetTableNamePrefix().Length);
                }

                // Any other placeholder such as "{1}" makes string.Format throw FormatException,
                // since only one argument is passed.
                filterExpression = string.Format(filterExpression, expressionArg);
            }

            return filterExpression;
        }

        public static string ToPhoneNumber(this string textWithPhoneNumber)
        {
            if (string.IsNullOrEmpty(textWithPhoneNumber))
            {
                return string.Empty;
            }

            // The pattern has no capturing groups, so Groups holds only the whole first match;
            // when nothing matches its value is empty and the method returns empty.
            foreach (Group m in phoneNumberRegEx.Match(textWithPhoneNumber).Groups)
            {
                var phoneNumberVal = m.Value;
                // E.g. "Call (555) 123-4567" matches "555) 123-4567", which becomes "5551234567"
                // and passes the length check.
                phoneNumberVal = notNumberRegEx.Replace(phoneNumberVal, string.Empty);

                if (phoneNumberVal.Length >= MinimumPhoneNumberLength)
                {
                    return phoneNumberVal;
                }
            }

            return string.Empty;
        }

        public static string ToMD5HashString(this string value)
        {
            // Hashes the UTF-8 bytes through the byte array overload.
            return System.Text.Encoding.UTF8.GetBytes(value).ToMD5HashString();
        }

        public static FullObjectType ToFullObjectType(this string objectName)
        {
            return new FullObjectType(objectName.ToObjectType(), objectName);
        }

        public static FieldType ToFieldType(this string fieldType)
        {
            // Case-sensitive parse; null or unknown names give UNKNOWN.
            if (Enum.TryParse(fieldType, out FieldType type))
            {
                return type;
            }

            return FieldType.UNKNOWN;
        }

        /// <summary>
        /// string.Format with this text as the format, so it reads after ToLocalized.
        /// </summary>
        public static string XStringFormat(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        public static bool Matches(this string value, string toMatch, bool ignoreCase = false)
        {
            // Ordinal comparison; two nulls match, and null never matches a non-null string.
            return string.Equals(value, toMatch, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }

        /// <summary>
        /// Take a plain text and try to convert it to an html, wraping
        /// all URLs with an anchor. Returns true if the html is changed.
        /// </summary>
        public static bool TryLinkifyText(this string text, out string output)
        {
            var containsHtml = false;
            // Output starts as the input so it is set on the early return.
            output = text;
            var regex = new Regex(
                "http(s)?://([\\w+?\\.\\w+])+([a-zA-Z0-9\\~\\!\\@\\#\\$\\%\\^\\&amp;\\*\\(\\)_\\-\\=\\+\\\\\\/\\?\\.\\:\\;\\'\\,]*)?",
                RegexOptions.IgnoreCase);

            // some text are not HTML
            if (string.IsNullOrEmpty(text))
            {
                return containsHtml;
            }

            var template = new HtmlDocument();

            // http://stackoverflow.com/a/9968089
            // http://stackoverflow.com/a/8305024.
            template.LoadHtml(text);
            var textNodes = template.DocumentNode.SelectNodes("//text()");
            // SelectNodes returns null when nothing matches, hence the null checks; these anchors
            // are collected before linkifying, so only anchors present in the input count.
            var existingAnchors = template.DocumentNode.SelectNodes("//a[@href]");

            if (textNodes != null)
            {
                foreach (HtmlNode textNode in textNodes)
                {
                    // Text inside a, script or style elements is left unchanged; only text already
                    // inside an anchor marks the result as HTML.
                    if (textNode.ParentNode != null
                        && (string.Equals(textNode.ParentNode.Name, "a", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(textNode.ParentNode.Name, "script", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(textNode.ParentNode.Name, "style", StringComparison.OrdinalIgnoreCase)))
                    {
                        // if itÂ´s anchor or script, just put links inside of it without modifying - the markup is already here
                        if (textNode.ParentNode.Name == "a")
                        {
                            containsHtml = true;
                        }

                        continue;
                    }

                    // Each URL match is wrapped in an anchor that opens a new window, and the flag
                    // is set only when at least one match occurs.
                    textNode.InnerHtml = regex.Replace(textNode.InnerText, match =>
                    {
                        containsHtml = true;
                        return $"<a href=\"{match.Value}\" target=\"_blank\">{match.Value}</a>";
                    });
                }
            }

            // Output is serialized from the parsed document even when nothing changed.
            output = template.DocumentNode.OuterHtml;

            // True when links were added, text sat in an anchor, or the input already had anchors
            // with href.
            return containsHtml || existingAnchors != null && existingAnchors.Any();
        }

        public static string ReplaceRelativeLinks(this string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return html;
            }

            // find all links with relative "interesting" alrivan link to our API and replace them with alrivan:// scheme
            var regex = new Regex("(<a href=['\"])[\\.\\./]*[/](details/[a-zA-Z]*/[0-9]*['\"])");
            // E.g. <a href="../details/contact/12"> keeps its quote, drops the dots and slashes,
            // and gets the app link scheme in front of details/contact/12.
            return regex.Replace(html, "$1alrivan://$2");
        }

        public static bool TryParseRelatedObject(this string value, out RelatedObject result)
        {
            if (value?.StartsWith("alrivan://") == true)
            {
                // For an app link ending in details/contact/12, the last segment 12 is the id and
                // the one before it, contact, names the object type.
                string[] split = value.Split('/');
                if (long.TryParse(split[split.Length - 1], out long id))
                {
                    var item = split[split.Length - 2].ToFullObjectType();
                    // Unknown type names are rejected, so only resolvable links produce a
                    // RelatedObject.
                    if (item.ObjectType != ObjectType.NotAvailable)
                    {
                        result = new RelatedObject(item, id);
                        return true;
                    }
                }
            }

            result = null;
            return false;
        }

        public static bool IsEmail(this string value)
        {
            // http://emailregex.com/
            const string emailPattern = @"^[^@\s]+@[^@\s]+\.[^@\s]+$";
            // Loose check: one @, no whitespace, and a dot after the @; matching longer than 250
            // ms throws RegexMatchTimeoutException, and null input throws ArgumentNullException.
            return Regex.IsMatch(value, emailPattern, RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
        }

        public static string RemoveQuotesFromHtml(this string html)
        {
            if (html != null)
            {
                // removing quotes from hmtl encoding
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // On iOS a quote becomes two backslashes and a quote, a carriage return
                    // becomes two backslashes and r, and a newline becomes a backslash followed by
                    // the kept newline.
                    html = html.Replace("\"", "\\\\\"");
                    html = html.Replace("\r", "\\\\r");
                    html = html.Replace("\n", "\\\n");
                }
                else
                {
                    // Elsewhere each becomes a single-backslash escape: backslash-quote,
                    // backslash-r and backslash-n.
                    html = html.Replace("\"", "\\\"");
                    html = html.Replace("\r", "\\r");
                    html = html.Replace("\n", "\\n");
                }

                // Typographic quotes become &quot; on all platforms.
                html = html.Replace("“", "&quot;");
                html = html.Replace("”", "&quot;");
            }

            return html;
        }

        /// <summary>
        /// Case-insensitive ordinal match; a null code gives false.
        /// </summary>
        public static bool HasTrialExpired(this string errorCode) => errorCode.Matches("trial_expired", true);
    }
}
