/*
 * Formats the postal addresses of a Contact (mail and other) and an Organisation (billing and
 * shipping) as single-line or multi-line text, copies them into AddressInfo objects, and checks
 * whether any part is filled in. Each public formatter first rejects a null owner. A private
 * helper then gathers that address's five fields into an array, always in the order street, city,
 * state, postcode, country. One of two shared renderers turns the array into text. The multi-line
 * renderer reads parts by position, so it relies on that fixed order.
 */
using System;
using System.Linq;

namespace NorvoNo.BL
{
    public static class AddressExtensions
    {
        /// <summary>
        /// Throws ArgumentNullException for a null contact, whereas MailAddressHasValue returns
        /// false instead. The same null guard opens every public formatter and converter here.
        /// </summary>
        public static string MailAddressToSingleLineString(this Contact contact)
        {
            if (contact == null)
            {
                throw new ArgumentNullException(nameof(contact));
            }

            // Example: street "1 Main St", city null, state "ST", postcode "12345", country ""
            // gives "1 Main St, ST, 12345". Null and empty parts are dropped before joining.
            return MailAddressParts(contact).AddressPartsToSingleLineString();
        }

        public static string OtherAddressToSingleLineString(this Contact contact)
        {
            if (contact == null)
            {
                throw new ArgumentNullException(nameof(contact));
            }

            return OtherAddressParts(contact).AddressPartsToSingleLineString();
        }

        /// <summary>
        /// Uses CRLF line breaks. The street goes on the first line, "city, state postcode" on the
        /// second and the country on the third, with empty parts left out.
        /// </summary>
        public static string MailAddressToMultiLineString(this Contact contact)
        {
            if (contact == null)
            {
                throw new ArgumentNullException(nameof(contact));
            }

            return MailAddressParts(contact).AddressPartsToMultiLineString();
        }

        public static string OtherAddressToMultiLineString(this Contact contact)
        {
            if (contact == null)
            {
                throw new ArgumentNullException(nameof(contact));
            }

            return OtherAddressParts(contact).AddressPartsToMultiLineString();
        }

        /// <summary>
        /// Copies the five mail fields as they are, including null or blank values. Unlike the
        /// string formatters, it does no filtering or trimming.
        /// </summary>
        public static AddressInfo MailAddressToAddressInfo(this Contact contact)
        {
            if (contact == null)
            {
                throw new ArgumentNullException(nameof(contact));
            }

            return new AddressInfo
            {
                STREET = contact.ADDRESS_MAIL_STREET,
                CITY = contact.ADDRESS_MAIL_CITY,
                STATE = contact.ADDRESS_MAIL_STATE,
                POSTCODE = contact.ADDRESS_MAIL_POSTCODE,
                COUNTRY = contact.ADDRESS_MAIL_COUNTRY
            };
        }

        public static AddressInfo OtherAddressToAddressInfo(this Contact contact)
        {
            if (contact == null)
            {
                throw new ArgumentNullException(nameof(contact));
            }

            return new AddressInfo
            {
                STREET = contact.ADDRESS_OTHER_STREET,
                CITY = contact.ADDRESS_OTHER_CITY,
                STATE = contact.ADDRESS_OTHER_STATE,
                POSTCODE = contact.ADDRESS_OTHER_POSTCODE,
                COUNTRY = contact.ADDRESS_OTHER_COUNTRY
            };
        }

        /// <summary>
        /// string.Join treats null parts as empty strings, so the address counts as filled only if
        /// at least one part has a non-whitespace character. A null contact gives false rather than
        /// an exception.
        /// </summary>
        public static bool MailAddressHasValue(this Contact contact)
        {
            return contact != null
                   && !string.IsNullOrWhiteSpace(string.Join(
                       "",
                       contact.ADDRESS_MAIL_STREET,
                       contact.ADDRESS_MAIL_CITY,
                       contact.ADDRESS_MAIL_STATE,
                       contact.ADDRESS_MAIL_POSTCODE,
                       contact.ADDRESS_MAIL_COUNTRY
                   ));
        }

        /// <summary>
        /// Same test as MailAddressHasValue, applied to the other-address fields.
        /// </summary>
        public static bool OtherAddressHasValue(this Contact contact)
        {
            return contact != null
                   && !string.IsNullOrWhiteSpace(string.Join(
                        "",
                        contact.ADDRESS_OTHER_STREET,
                        contact.ADDRESS_OTHER_CITY,
                        contact.ADDRESS_OTHER_STATE,
                        contact.ADDRESS_OTHER_POSTCODE,
                        contact.ADDRESS_OTHER_COUNTRY
                   ));
        }

        /// <summary>
        /// Organisation addresses take the same path as contact addresses, using billing or
        /// shipping fields in place of mail or other fields.
        /// </summary>
        public static string BillingAddressToSingleLineString(this Organisation organisation)
        {
            if (organisation == null)
            {
                throw new ArgumentNullException(nameof(organisation));
            }

            return organisation.BillingAddressParts().AddressPartsToSingleLineString();
        }

        public static string ShippingAddressToSingleLineString(this Organisation organisation)
        {
            if (organisation == null)
            {
                throw new ArgumentNullException(nameof(organisation));
            }

            return organisation.ShippingAddressParts().AddressPartsToSingleLineString();
        }

        public static string BillingAddressToMultiLineString(this Organisation organisation)
        {
            if (organisation == null)
            {
                throw new ArgumentNullException(nameof(organisation));
            }

            return organisation.BillingAddressParts().AddressPartsToMultiLineString();
        }

        public static string ShippingAddressToMultiLineString(this Organisation organisation)
        {
            if (organisation == null)
            {
                throw new ArgumentNullException(nameof(organisation));
            }

            return organisation.ShippingAddressParts().AddressPartsToMultiLineString();
        }

        /// <summary>
        /// Copies the billing fields unchanged, nulls included, like the contact converters.
        /// </summary>
        public static AddressInfo BillingAddressToAddressInfo(this Organisation organisation)
        {
            if (organisation == null)
            {
                throw new ArgumentNullException(nameof(organisation));
            }

            return new AddressInfo
            {
                STREET = organisation.ADDRESS_BILLING_STREET,
                CITY = organisation.ADDRESS_BILLING_CITY,
                STATE = organisation.ADDRESS_BILLING_STATE,
                POSTCODE = organisation.ADDRESS_BILLING_POSTCODE,
                COUNTRY = organisation.ADDRESS_BILLING_COUNTRY
            };
        }

        public static AddressInfo ShippingAddressToAddressInfo(this Organisation organisation)
        {
            if (organisation == null)
            {
                throw new ArgumentNullException(nameof(organisation));
            }

            return new AddressInfo
            {
                STREET = organisation.ADDRESS_SHIP_STREET,
                CITY = organisation.ADDRESS_SHIP_CITY,
                STATE = organisation.ADDRESS_SHIP_STATE,
                POSTCODE = organisation.ADDRESS_SHIP_POSTCODE,
                COUNTRY = organisation.ADDRESS_SHIP_COUNTRY
            };
        }

        /// <summary>
        /// Has no null check of its own; every public caller checks the contact before calling it.
        /// The element order must stay street, city, state, postcode, country, because
        /// AddressPartsToMultiLineString picks parts by index.
        /// </summary>
        private static string[] MailAddressParts(this Contact contact)
        {
            return new[]
            {
                contact.ADDRESS_MAIL_STREET,
                contact.ADDRESS_MAIL_CITY,
                contact.ADDRESS_MAIL_STATE,
                contact.ADDRESS_MAIL_POSTCODE,
                contact.ADDRESS_MAIL_COUNTRY
            };
        }

        private static string[] OtherAddressParts(this Contact contact)
        {
            return new[]
            {
                contact.ADDRESS_OTHER_STREET,
                contact.ADDRESS_OTHER_CITY,
                contact.ADDRESS_OTHER_STATE,
                contact.ADDRESS_OTHER_POSTCODE,
                contact.ADDRESS_OTHER_COUNTRY
            };
        }

        private static string[] BillingAddressParts(this Organisation organisation)
        {
            return new[]
            {
                organisation.ADDRESS_BILLING_STREET,
                organisation.ADDRESS_BILLING_CITY,
                organisation.ADDRESS_BILLING_STATE,
                organisation.ADDRESS_BILLING_POSTCODE,
                organisation.ADDRESS_BILLING_COUNTRY
            };
        }

        private static string[] ShippingAddressParts(this Organisation organisation)
        {
            return new[]
            {
                organisation.ADDRESS_SHIP_STREET,
                organisation.ADDRESS_SHIP_CITY,
                organisation.ADDRESS_SHIP_STATE,
                organisation.ADDRESS_SHIP_POSTCODE,
                organisation.ADDRESS_SHIP_COUNTRY
            };
        }

        /// <summary>
        /// Throws ArgumentNullException for a null array or one with fewer than five parts. Every
        /// caller in this class passes exactly five.
        /// </summary>
        private static string AddressPartsToSingleLineString(this string[] addressParts)
        {
            if (addressParts == null || addressParts.Length < 5)
            {
                throw new ArgumentNullException("addressParts has to contain 5 parts.");
            }

            // Only null and empty parts are removed. A part made only of spaces is kept and still
            // gets its own ", " separator.
            var result = string.Join(", ", addressParts.Where(part => !string.IsNullOrEmpty(part)).ToArray());
            // Trim removes whitespace only at the two ends, for example a leading space in the
            // street or trailing spaces in the country.
            result = result.Trim();
            return result;
        }

        private static string AddressPartsToMultiLineString(this string[] addressParts)
        {
            if (addressParts == null || addressParts.Length < 5)
            {
                throw new ArgumentNullException("addressParts has to contain 5 parts.");
            }

            // Example: {"1 Main St", "Springfield", "ST", "12345", "Country"} builds "1 Main
            // St\r\nSpringfield, ST 12345\r\nCountry". Each missing part is skipped together with
            // the separator that follows it.
            var result = "";
            if (!string.IsNullOrEmpty(addressParts[0]))
            {
                result += addressParts[0] + "\r\n";
            }

            if (!string.IsNullOrEmpty(addressParts[1]))
            {
                result += addressParts[1] + ", ";
            }

            if (!string.IsNullOrEmpty(addressParts[2]))
            {
                result += addressParts[2] + " ";
            }

            if (!string.IsNullOrEmpty(addressParts[3]))
            {
                result += addressParts[3];
            }

            if (!string.IsNullOrEmpty(addressParts[4]))
            {
                // The country brings its own leading CRLF. When the country is the only filled
                // part, the Trim below strips that break.
                result += "\r\n" + addressParts[4];
            }

            // Trim also removes a CRLF left after a street when nothing follows it, and the
            // trailing space after a state when the postcode is empty.
            result = result.Trim();
            return result;
        }
    }
}
