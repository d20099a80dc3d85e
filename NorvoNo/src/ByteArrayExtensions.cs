/*
 * Hashes byte arrays with MD5 or SHA-512 and formats the digest as lowercase hex without
 * separators, giving 32 characters for MD5 and 128 for SHA-512.
 */
using System;
using System.Security.Cryptography;

namespace NorvoNo
{
    public static class ByteArrayExtensions
    {
        public static string ToMD5HashString(this byte[] value)
        {
            using (var md5 = MD5.Create())
            {
                return md5.ComputeHash(value).ComputedHashToLowercaseHashString();
            }
        }

        public static string ToSHA512HashString(this byte[] value)
        {
            using (var sha512Hash = SHA512.Create())
            {
                // compute value of SHA-512 hash
                return sha512Hash.ComputeHash(value).ComputedHashToLowercaseHashString();
            }
        }

        public static string ComputedHashToLowercaseHashString(this byte[] computedHash)
        {
            // BitConverter gives uppercase pairs joined by dashes, e.g. {0x0A, 0xFF} becomes
            // "0A-FF", then "0AFF", and finally "0aff".
            var hexString = BitConverter.ToString(computedHash);

            // remove dash
            hexString = hexString.Replace("-", "");

            return hexString.ToLowerInvariant();
        }
    }
}
