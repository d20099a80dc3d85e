/*
 * Parses vCard text in one pass. The text is first unfolded into logical lines. Each line is split
 * into a property name, its parameters and a value. The value is decoded from quoted-printable
 * when marked so, then split on unescaped semicolons. The property name decides which VCard fields
 * or lists get the pieces. Parsing stops at the first END line, so only one card is read. BEGIN,
 * VERSION and other unhandled names fall through the switch.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NorvoNo.Utility.VCard
{
    /// <summary>
    /// Reads the first card of vCard 2.1/3.0 text (as VCardWriter writes it) into a VCard.
    /// Unknown properties are skipped.
    /// </summary>
    public static class VCardReader
    {
        public static VCard ParseText(string text)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));

            var card = new VCard();
            foreach (var line in UnfoldLines(text))
            {
                int colon = line.IndexOf(':');
                // Skips lines with no colon or with nothing before it.
                if (colon <= 0)
                    continue;
                // Only the text before the first colon is split into name and parameters, so the
                // value keeps any later colons, as a URL does.
                var head = line.Substring(0, colon).Split(';');
                // Group prefixes such as "item1.TEL" are dropped.
                var name = head[0].Substring(head[0].LastIndexOf('.') + 1).ToUpperInvariant();
                // Each parameter keeps what follows its first '=', split on commas and
                // upper-cased. "TYPE=WORK,VOICE" gives WORK and VOICE. A bare "PREF" has no '=',
                // so IndexOf gives -1, the substring starts at 0, and it stays PREF.
                var parameters = head.Skip(1).SelectMany(p => p.Substring(p.IndexOf('=') + 1).Split(',')).Select(p => p.Trim().ToUpperInvariant()).ToList();
                var value = line.Substring(colon + 1);
                // Checked on the raw head because the parameter list has already lost the
                // "ENCODING=" prefix.
                if (head.Any(p => p.Equals("ENCODING=QUOTED-PRINTABLE", StringComparison.OrdinalIgnoreCase)))
                    value = DecodeQuotedPrintable(value);
                // Every value is split, but only N, ORG and ADR use the parts; the other
                // properties unescape the whole value.
                var parts = SplitValue(value);

                switch (name)
                {
                    case "END":
                        // Returns at once, so any text after the first card is ignored.
                        return card;
                    case "N":
                        card.Surname = Part(parts, 0);
                        card.GivenName = Part(parts, 1);
                        card.MiddleName = Part(parts, 2);
                        card.Prefix = Part(parts, 3);
                        card.Suffix = Part(parts, 4);
                        break;
                    case "FN": card.FormattedName = Unescape(value); break;
                    case "TITLE": card.Title = Unescape(value); break;
                    case "ROLE": card.Role = Unescape(value); break;
                    case "NOTE": card.Note = Unescape(value); break;
                    case "ORG":
                        card.Org = Part(parts, 0);
                        card.Department = Part(parts, 1);
                        break;
                    case "BDAY": card.Birthday = ParseDate(value); break;
                    case "REV": card.Rev = ParseDate(value); break;
                    case "EMAIL":
                        card.Emails.Add(new EmailAddress { Address = Unescape(value), Pref = parameters.Contains("PREF") });
                        break;
                    case "TEL":
                        var phoneTypes = PhoneTypes.None;
                        // Parameters that parse as a PhoneTypes value other than None are OR-ed
                        // together; the rest add nothing to phoneTypes.
                        foreach (var p in parameters)
                            if (Enum.TryParse(p, out PhoneTypes t) && t != PhoneTypes.None)
                                phoneTypes |= t;
                        card.Phones.Add(new PhoneNumber { Number = Unescape(value), Pref = parameters.Contains("PREF"), HomeWorkTypes = HomeWork(parameters), PhoneTypes = phoneTypes });
                        break;
                    case "ADR":
                        // The seven ADR parts are read in a fixed order. Missing trailing parts
                        // become empty strings through Part.
                        card.Addresses.Add(new Address
                        {
                            POBox = Part(parts, 0), Ext = Part(parts, 1), Street = Part(parts, 2), Locality = Part(parts, 3),
                            Region = Part(parts, 4), Postcode = Part(parts, 5), Country = Part(parts, 6), HomeWorkType = HomeWork(parameters)
                        });
                        break;
                    case "URL":
                        card.URLs.Add(new URL { Address = Unescape(value), HomeWorkTypes = HomeWork(parameters) });
                        break;
                }
            }
            // Text with no END line still gives the card with whatever was read.
            return card;
        }

        /// <summary>
        /// Returns the logical lines. CR LF and a lone CR become LF first, and empty physical lines
        /// that continue nothing are dropped.
        /// </summary>
        static IEnumerable<string> UnfoldLines(string text)
        {
            var lines = new List<string>();
            bool softBreak = false;
            foreach (var raw in text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                // Folded lines start with a space or tab; quoted-printable lines ending in '=' go on.
                if (lines.Count > 0 && (softBreak || (raw.Length > 0 && (raw[0] == ' ' || raw[0] == '\t'))))
                    lines[lines.Count - 1] += softBreak ? raw : raw.Substring(1);
                else if (raw.Length > 0)
                    lines.Add(raw);
                // After each physical line, checks whether the current logical line now ends in a
                // soft break, meaning a trailing '=' on a quoted-printable line. That '=' is cut
                // off. The next physical line is then appended whole, leading space included,
                // unlike a folded line, which loses its first character. For example,
                // "NOTE;ENCODING=QUOTED-PRINTABLE:ab=" followed by "cd" gives
                // "NOTE;ENCODING=QUOTED-PRINTABLE:abcd".
                var last = lines.Count > 0 ? lines[lines.Count - 1] : "";
                softBreak = last.EndsWith("=") && last.IndexOf("QUOTED-PRINTABLE", StringComparison.OrdinalIgnoreCase) >= 0;
                if (softBreak)
                    lines[lines.Count - 1] = last.Substring(0, last.Length - 1);
            }
            return lines;
        }

        /// <summary>
        /// Turns =XX hex pairs into raw bytes and every other character into its UTF-8 bytes, then
        /// reads all the bytes as UTF-8. This lets several escaped bytes together form one
        /// character.
        /// </summary>
        static string DecodeQuotedPrintable(string value)
        {
            var bytes = new List<byte>();
            for (int i = 0; i < value.Length; i++)
            {
                // An '=' not followed by two hex digits is kept as a literal character.
                if (value[i] == '=' && i + 2 < value.Length && byte.TryParse(value.Substring(i + 1, 2), NumberStyles.HexNumber, null, out byte b))
                {
                    bytes.Add(b);
                    i += 2;
                }
                else
                    bytes.AddRange(Encoding.UTF8.GetBytes(value[i].ToString()));
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        /// <summary>
        /// Splits on ';' unless it follows a backslash. Escape pairs are copied whole and unescaped
        /// later by Part. "Doe;John\;Jr" gives "Doe" and "John\;Jr", and Part turns the second into
        /// "John;Jr". An empty value gives one empty part.
        /// </summary>
        static List<string> SplitValue(string value)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length)
                    current.Append(value[i]).Append(value[++i]);
                else if (value[i] == ';')
                {
                    parts.Add(current.ToString());
                    current.Clear();
                }
                else
                    current.Append(value[i]);
            }
            parts.Add(current.ToString());
            return parts;
        }

        /// <summary>
        /// An index past the end gives an empty string, so short N or ORG values leave the later
        /// fields empty rather than null.
        /// </summary>
        static string Part(List<string> parts, int index) => index < parts.Count ? Unescape(parts[index]) : string.Empty;

        static string Unescape(string value) =>
            value.Replace("\\n", "\n").Replace("\\N", "\n").Replace("\\,", ",").Replace("\\;", ";").Replace("\\\\", "\\");

        /// <summary>
        /// WORK wins when both WORK and HOME are given.
        /// </summary>
        static HomeWorkTypes HomeWork(List<string> parameters) =>
            parameters.Contains("WORK") ? HomeWorkTypes.WORK : parameters.Contains("HOME") ? HomeWorkTypes.HOME : HomeWorkTypes.None;

        /// <summary>
        /// Accepts a date alone or a date-time ending in a literal Z, either dashed or compact.
        /// Anything else, including offsets, gives DateTime.MinValue rather than an exception.
        /// Because 'Z' is only literal text and the style is None, the result's Kind is
        /// Unspecified.
        /// </summary>
        static DateTime ParseDate(string value)
        {
            var formats = new[] { "yyyyMMdd", "yyyy-MM-dd", "yyyyMMdd'T'HHmmss'Z'", "yyyy-MM-dd'T'HH:mm:ss'Z'" };
            return DateTime.TryParseExact(value.Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : DateTime.MinValue;
        }
    }
}
