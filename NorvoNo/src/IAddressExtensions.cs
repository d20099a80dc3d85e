using System;
using System.Linq;
using NorvoNo.BL;

namespace NorvoNo
{
    /// <summary>
    /// Contains extension methods for <see cref="IAddress"/>.
    /// </summary>
    public static class IAddressExtensions
    {
        /// <summary>
        /// Determines if the address contains content.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>
        /// True if the address contains at least one field with content, otherwise false.
        /// </returns>
        public static bool HasValue(this IAddress address)
        {
            // Blank-only fields count as empty: joining them with no separator leaves only
            // whitespace, so an address of just spaces is reported as having no value.
            return address != null && !String.IsNullOrWhiteSpace(String.Join("", address.STREET, address.CITY, address.STATE, address.POSTCODE, address.COUNTRY));
        }

        /// <summary>
        /// This is the address with all the address lines properly formatted into a single
        /// line with trailing and leading spaces removed.
        /// </summary>
        /// <param name="address">The address on which to operate.</param>
        /// <returns>
        /// A single line string version of the address or an empty string if the address has
        /// not values to display.
        /// </returns>
        public static string ToSingleLineString(this IAddress address)
        {
            // Unlike HasValue, which returns false for null, the formatting methods reject a null
            // address outright.
            if (address == null)
                throw new ArgumentNullException("address");

            var all = new[]
            {
                address.STREET, address.CITY, address.STATE, address.POSTCODE, address.COUNTRY
            };

            // Null or empty parts are dropped so no ", , " runs appear; whitespace-only parts are
            // kept. Example: STREET "1 Main St", CITY null, COUNTRY "NZ" gives "1 Main St, NZ".
            return String.Join(", ", all.Where(part => !String.IsNullOrEmpty(part)).ToArray()).Trim();
        }

        /// <summary>
        /// This is the address with all the address lines newlines between them.
        /// </summary>
        /// <param name="address">The address on which to operate.</param>
        /// <returns>
        /// A single multi-line version of the address or an empty string if the address has
        /// not values to display.
        /// </returns>
        public static string ToMultiLineString(this IAddress address)
        {
            if (address == null)
                throw new ArgumentNullException("address");

            // Layout is street on its own line, then "City, State Postcode", then country on its
            // own line; separators are appended after each part, so a missing later part leaves a
            // dangling ", " or " " that the final Trim removes.
            string result = "";

            if (!String.IsNullOrEmpty(address.STREET))
                result += address.STREET + "\r\n";

            if (!String.IsNullOrEmpty(address.CITY))
                result += address.CITY + ", ";

            if (!String.IsNullOrEmpty(address.STATE))
                result += address.STATE + " ";

            if (!String.IsNullOrEmpty(address.POSTCODE))
                result += address.POSTCODE;

            if (!String.IsNullOrEmpty(address.COUNTRY))
                result += "\r\n" + address.COUNTRY;

            // Trim also removes the leading "\r\n" when only COUNTRY is set, giving just the
            // country.
            result = result.Trim();

            return result;
        }

        /// <summary>
        /// Converts the <see cref="IAddress"/> to a concrete <see cref="AddressInfo"/> object.
        /// </summary>
        /// <param name="address">The address to convert.</param>
        /// <returns>The completed <see cref="AddressInfo"/> with data from <paramref name="address"/>.</returns>
        public static AddressInfo ToAddressInfo(this IAddress address)
        {
            // Copies the five fields into a new AddressInfo; the caller gets a separate object
            // from the source.
            if (address == null)
                throw new ArgumentNullException(nameof(address));

            return new AddressInfo
            {
                STREET = address.STREET,
                CITY = address.CITY,
                STATE = address.STATE,
                POSTCODE = address.POSTCODE,
                COUNTRY = address.COUNTRY
            };
        }
    }
}
