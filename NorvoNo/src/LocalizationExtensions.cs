using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NorvoNo;

namespace NorvoNo
{
    /// <summary>
    /// Contains extension methods for localizing resource names into user readable
    /// strings.
    /// </summary>
    public static class LocalizationExtensions
    {
        /// <summary>
        /// Attempts to get a localized version of the string by first
        /// processing it for an exact match as is and then as a 
        /// TitleCase match (entity types are an example of TitleCase
        /// entries).
        /// </summary>
        /// <param name="inputString">The source string to find a localized match for.</param>
        /// <param name="outputString">The localized string or null if none found.</param>
        /// <returns>True if a match was found otherwise false.</returns>
        public static bool TryGetLocalized(
            this string inputString, out string outputString)
        {
            // Strips every run of non-alphanumeric characters before lookup. Example: "Not
            // Started" becomes "NotStarted" and "in-progress" becomes "inprogress".
            if (inputString == null)
                throw new ArgumentNullException("inputString");

            var resourceName = Regex.Replace(inputString,
                    "[^A-Za-z0-9]+", "",
                    RegexOptions.Compiled);

            var resourceProvider = AlrivanServices.ResourceProvider;

            string result;

            // The stripped name is tried as is first, so an exact resource key wins over its
            // title-cased form.
            if (resourceProvider.TryGetLocalizedString(resourceName, out result))
            {
                outputString = result;
                return true;
            }

            // Second attempt title-cases the stripped name, covering inputs such as "contact"
            // whose resource key is "Contact".
            if (resourceProvider.TryGetLocalizedString(resourceName.ToTitleCase(), out result))
            {
                outputString = result;
                return true;
            }

            outputString = null;
            return false;
        }

        /// <summary>
        /// Attempts to get a localized version of the string falling back to
        /// retaining the original string as is.
        /// </summary>
        /// <param name="inputString">The source string to find a localized match for.</param>
        /// <returns>The localized value if available otherwise <paramref name="inputString"/>.</returns>
        public static string ToLocalized(
            this string inputString)
        {
            if (inputString == null)
                throw new ArgumentNullException("inputString");

            // Unlike TryGetLocalized, the input is passed through unchanged with no stripping or
            // title-casing.
            return AlrivanServices.ResourceProvider.GetLocalizedString(inputString);
        }

        /// <summary>
        /// Attempts to get a localized version of the string falling back to
        /// retaining the original string as is.
        /// </summary>
        /// <param name="resourceName">Name of the resource to localize.</param>
        /// <returns>The localized value if available otherwise <paramref name="resourceName"/>.</returns>
        public static string ToLocalized(
            this ResourceName resourceName)
        {
            // Uses the enum member name as the resource key, so renaming a ResourceName member
            // changes which resource it finds.
            return ToLocalized(resourceName.ToString());
        }

        /// <summary>
        /// Attempts to get a localized version of each of the strings falling back to
        /// retaining the original strings as is.
        /// </summary>
        /// <param name="resourceNames">Source strings to find a localized matches for.</param>
        /// <returns>The localized values if available otherwise sources from <paramref name="resourceNames"/>.</returns>
        public static List<string> ToLocalized(
            this List<ResourceName> resourceNames)
        {
            // A null list throws from Select; order and count match the input.
            return resourceNames.Select(rn => ToLocalized(rn)).ToList();
        }

        /// <summary>
        /// Attempts to get a localized version of each of the strings falling back to
        /// retaining the original strings as is.
        /// </summary>
        /// <param name="resourceNames">Source strings to find a localized matches for.</param>
        /// <returns>The localized values if available otherwise sources from <paramref name="resourceNames"/>.</returns>
        public static string[] ToLocalized(
            this ResourceName[] resourceNames)
        {
            // Order and length match the input array; a null array throws.
            return Array.ConvertAll<ResourceName, string>(resourceNames, rn => ToLocalized(rn));
        }
    }
}
