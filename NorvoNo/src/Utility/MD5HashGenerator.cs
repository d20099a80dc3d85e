using System.Security.Cryptography;
using System.Text;

namespace NorvoNo.Utility
{
    /// <summary>
    /// MD5 of the UTF-8 bytes of the input, as 32 lower-case hex digits.
    /// </summary>
    public class MD5HashGenerator : IHashGenerator
    {
        public string GenerateHash(string input)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? string.Empty));
                var builder = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
        }
    }
}
