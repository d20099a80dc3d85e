/*
 * Serialises a VCard object into vCard 2.1 text, one property per line between BEGIN and END
 * markers. Name, formatted name, title and organisation switch to UTF-8 quoted-printable encoding
 * when any UTF-8 byte of their values lies outside 33–126. The note is always encoded, and the
 * other properties are written as they are. Small helpers turn the phone and home/work flags into
 * ";"-prefixed parameters.
 */
using System;
using System.Text;

namespace NorvoNo.Utility.VCard
{
    public static class VCardWriter
    {
        public static string WriteToString(VCard v)
        {
            var sb = new StringBuilder();

            sb.AppendLine("BEGIN:VCARD");
            sb.AppendLine("VERSION:2.1");

            // The three name parts are encoded together if any one needs it, while prefix and
            // suffix are always written raw; a space (byte 32) alone is enough, so "Ann Marie"
            // triggers encoding.
            if (NeedQuotedPrintable(v.Surname) || NeedQuotedPrintable(v.GivenName) || NeedQuotedPrintable(v.MiddleName))
                sb.AppendLine("N;CHARSET=UTF-8;ENCODING=QUOTED-PRINTABLE:" + QuotedPrintable.Encode(v.Surname) + ";" + QuotedPrintable.Encode(v.GivenName) + ";" + QuotedPrintable.Encode(v.MiddleName) + ";" + v.Prefix + ";" + v.Suffix);
            else
                sb.AppendLine("N:" + v.Surname + ";" + v.GivenName + ";" + v.MiddleName + ";" + v.Prefix + ";" + v.Suffix);

            if (NeedQuotedPrintable(v.FormattedName))
                sb.AppendLine("FN;CHARSET=UTF-8;ENCODING=QUOTED-PRINTABLE:" + QuotedPrintable.Encode(v.FormattedName));
            else
                sb.AppendLine("FN:" + v.FormattedName);

            if (!string.IsNullOrEmpty(v.Title))
            {
                if (NeedQuotedPrintable(v.Title))
                    sb.AppendLine("TITLE;CHARSET=UTF-8;ENCODING=QUOTED-PRINTABLE:" + QuotedPrintable.Encode(v.Title));
                else
                    sb.AppendLine("TITLE:" + v.Title);
            }

            // ORG is written when either value is present; a null Org becomes an empty first
            // component, and Department is appended after ";" only when non-empty.
            if (!string.IsNullOrEmpty(v.Org) || !string.IsNullOrEmpty(v.Department))
            {
                if (NeedQuotedPrintable(v.Org) || NeedQuotedPrintable(v.Department))
                    sb.AppendLine("ORG;CHARSET=UTF-8;ENCODING=QUOTED-PRINTABLE:" + QuotedPrintable.Encode(v.Org ?? "") + (string.IsNullOrEmpty(v.Department) ? "" : (";" + QuotedPrintable.Encode(v.Department))));
                else
                    sb.AppendLine("ORG:" + v.Org + (string.IsNullOrEmpty(v.Department) ? "" : (";" + v.Department)));
            }

            if (!string.IsNullOrEmpty(v.Role))
                sb.AppendLine("ROLE:" + v.Role);

            // A default DateTime equals MinValue, so an unset birthday or revision is omitted.
            if (v.Birthday > DateTime.MinValue)
                sb.AppendLine("BDAY:" + v.Birthday.ToString("yyyyMMdd"));

            foreach (var e in v.Emails)
                sb.AppendLine("EMAIL" + (e.Pref ? ";PREF" : "") + ":" + e.Address);

            foreach (var p in v.Phones)
                sb.AppendLine("TEL" + (p.Pref ? ";PREF" : "") + HomeWorkTypeToString(p.HomeWorkTypes) + PhoneTypesToString(p.PhoneTypes) + ":" + p.Number);

            foreach (var a in v.Addresses)
                sb.AppendLine("ADR" + HomeWorkTypeToString(a.HomeWorkType) + ":" + a.POBox
                    + ";" + a.Ext
                    + ";" + a.Street
                    + ";" + a.Locality
                    + ";" + a.Region
                    + ";" + a.Postcode
                    + ";" + a.Country
                    );

            foreach (var r in v.URLs)
                sb.AppendLine("URL" + HomeWorkTypeToString(r.HomeWorkTypes) + ":" + r.Address);

            if (!string.IsNullOrEmpty(v.Note))
                sb.AppendLine("NOTE;CHARSET=UTF-8;ENCODING=QUOTED-PRINTABLE:" + QuotedPrintable.Encode(v.Note));

            // "T" and "Z" are not format specifiers here and are copied as literal characters.
            if (v.Rev > DateTime.MinValue)
                sb.AppendLine("REV:" + v.Rev.ToString("yyyyMMddTHHmmssZ"));

            // Append rather than AppendLine, so the output has no trailing line break.
            sb.Append("END:VCARD");

            return sb.ToString();
        }

        /// <summary>
        /// Null is treated as empty and returns false; every byte of a multi-byte UTF-8 character
        /// is above 126, so any non-ASCII text needs encoding.
        /// </summary>
        static bool NeedQuotedPrintable(string s)
        {
            var utf8 = new UTF8Encoding();
            var bytes = utf8.GetBytes(s ?? "");

            foreach (var b in bytes)
            {
                if (b > 126 || b < 33)
                    return true;
            }
            return false;
        }

        static string PhoneTypesToString(PhoneTypes phoneTypes)
        {
            if (phoneTypes == PhoneTypes.None)
                return "";

            // For a combination of flags, "G" joins member names with ", ", which becomes separate
            // ";" parameters such as ";A;B".
            return ";" + phoneTypes.ToString("G").Replace(", ", ";");
        }

        /// <summary>
        /// Only an exact HOME or WORK value yields a parameter; any other value, including a
        /// combination of both, yields an empty string.
        /// </summary>
        static string HomeWorkTypeToString(HomeWorkTypes homeWorkType)
        {
            switch (homeWorkType)
            {
                case HomeWorkTypes.None:
                    return "";
                case HomeWorkTypes.HOME:
                    return ";HOME";
                case HomeWorkTypes.WORK:
                    return ";WORK";
                default:
                    return "";
            }
        }
    }
}
