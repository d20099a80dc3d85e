/*
 * Formats people's names in first-last or last-first order, with an optional salutation, and
 * substitutes a placeholder when the result is blank.
 */
using System;

using NorvoNo.BL;

namespace NorvoNo {
    public static class NameExtensions {
        public const string DefaultName = "-";

        /// <summary>
        /// Gets a formatted name per the user's First Name, Last Name settings.
        /// </summary>
        public static string FullName(this IName name, FullNameDisplay? displayOption = null, bool includePrefix = true) {
            if (name == null) {
                throw new ArgumentNullException(nameof(name));
            }
            var firstName = name.FIRST_NAME?.Trim();
            var lastName = name.LAST_NAME?.Trim();
            // Salutation and first name are joined and trimmed together, so a missing salutation
            // leaves no leading space: 'Dr' and 'Ann' give 'Dr Ann'.
            var first = includePrefix ? $"{name.SALUTATION ?? string.Empty} {firstName ?? string.Empty}".Trim() : (firstName ?? string.Empty).Trim();

            // An explicit display option overrides the user's setting.
            FullNameDisplay displayAsFirstLast = displayOption ?? AlrivanServices.UserSettings.FullNameDisplay;
            if (displayAsFirstLast == FullNameDisplay.FirstLast) {
                return $"{first} {lastName ?? string.Empty}".Trim();
            }
            // Last-first order: 'Dr Ann' and 'Lee' give 'Lee, Dr Ann'; only a last name gives
            // 'Lee'; no last name gives just the first part.
            return (string.IsNullOrWhiteSpace(first) && !string.IsNullOrWhiteSpace(lastName) ? lastName : !String.IsNullOrEmpty(lastName) ? $"{lastName}, {first}" : first).Trim();
        }

        public static string GetFormattedName(this IName name, string emptyNamePlaceholder = DefaultName) {
            //using the user's preferences via AlrivanServices
            return GetFormattedName(name, AlrivanServices.UserSettings.FullNameDisplay, emptyNamePlaceholder);
        }

        public static string GetFormattedName(this IName name, FullNameDisplay display, string emptyNamePlaceholder = DefaultName) {
            if (name == null) {
                throw new ArgumentNullException(nameof(name));
            }

            var fullName = name.FullName(display);

            // A name that formats to blank or whitespace becomes the placeholder, '-' by default.
            if (string.IsNullOrWhiteSpace(fullName)) {
                fullName = emptyNamePlaceholder;
            }

            return fullName;
        }
    }
}
