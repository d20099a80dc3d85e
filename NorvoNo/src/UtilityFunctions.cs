using System;
using System.Text;
using Newtonsoft.Json;

namespace NorvoNo
{
    public static class UtilityFunctions
    {
        /// <summary>
        /// Base64 of the UTF-8 bytes of the text.
        /// </summary>
        public static string EncodeTo64(string toEncode)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(toEncode));
        }

        /// <summary>
        /// Cuts the head of the text, keeping minPrefixLength characters before the match, and
        /// marks the cut with "..."; start and end move with the text.
        /// </summary>
        public static void TruncateMatchAtHead(ref string text, ref int start, ref int end, int minPrefixLength)
        {
            const string ellipsis = "...";
            var cut = start - minPrefixLength;
            if (cut <= ellipsis.Length)
                return;

            text = ellipsis + text.Substring(cut);
            start -= cut - ellipsis.Length;
            end -= cut - ellipsis.Length;
        }

        public static bool IsValidEmailAddress(string value)
        {
            return !string.IsNullOrWhiteSpace(value) && value.Trim().IsEmail();
        }

        /// <summary>
        /// An http(s) address with a dotted host; the scheme may be left out, as users type sites.
        /// </summary>
        public static bool IsValidURL(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            var text = value.Trim();
            if (!text.Contains("://"))
                text = "http://" + text;

            return Uri.TryCreate(text, UriKind.Absolute, out var uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && uri.Host.Contains(".");
        }

        /// <summary>
        /// The JSON of the object, so two objects with the same values give the same text.
        /// </summary>
        public static string SerializeForChangeTracking(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// A hash of the text that stays the same across runs (FNV-1a), unlike string.GetHashCode;
        /// null gives 0.
        /// </summary>
        public static int GetHashCodeFromSerializedObject(this string serializedObject)
        {
            if (serializedObject == null)
                return 0;

            unchecked
            {
                uint hash = 2166136261;
                foreach (var c in serializedObject)
                {
                    hash = (hash ^ c) * 16777619;
                }
                return (int)hash;
            }
        }
    }
}
