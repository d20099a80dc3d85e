/*
 * Formats the Major, Minor, Patch and Build numbers of an IVersionInformation as display strings
 * or as a packed numeric code.
 */
namespace NorvoNo
{
    public static class IVersionInformationExtensions
    {
        public static string ToPrettyVersionShort(this IVersionInformation versionInfo)
        {
            return string.Format("{0}.{1}.{2}", versionInfo.Major, versionInfo.Minor, versionInfo.Patch);
        }

        public static string ToPrettyVersionFull(this IVersionInformation versionInfo, bool useParentheses = true)
        {
            if (useParentheses)
                return string.Format("{0}.{1}.{2} ({3})", versionInfo.Major, versionInfo.Minor, versionInfo.Patch, versionInfo.Build);

            return string.Format("{0}.{1}.{2}.{3}", versionInfo.Major, versionInfo.Minor, versionInfo.Patch, versionInfo.Build);
        }

        public static string ToApiClientVersionCode(this IVersionInformation versionInfo, bool includeEnvironmentSuffix = false)
        {
            // Minor, Patch and Build are zero-padded to two digits after an unpadded Major, so
            // 3.4.5 build 12 gives "3040512".
            return string.Format("{0}{1:D2}{2:D2}{3:D2}", versionInfo.Major, versionInfo.Minor, versionInfo.Patch, versionInfo.Build);
        }

        public static int ToNumericVersionCode(this IVersionInformation versionInfo)
        {
            // Uses the same packing and parses it. A part above 99 takes three digits and shifts
            // the code, and a value past int.MaxValue, as with Major 2148, throws
            // OverflowException.
            return int.Parse(string.Format("{0}{1:D2}{2:D2}{3:D2}", versionInfo.Major, versionInfo.Minor, versionInfo.Patch, versionInfo.Build));
        }
    }
}
