using System.Text;

namespace NorvoNo.Utility.VCard
{
    /// <summary>
    /// Quoted-printable encoding of UTF-8 text for vCard values: every byte outside the printable
    /// range 33..126, and '=' itself, becomes =XX. A null value encodes as an empty string.
    /// </summary>
    public static class QuotedPrintable
    {
        public static string Encode(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            var sb = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(value))
            {
                if (b < 33 || b > 126 || b == '=')
                    sb.Append('=').Append(b.ToString("X2"));
                else
                    sb.Append((char)b);
            }
            return sb.ToString();
        }
    }
}
