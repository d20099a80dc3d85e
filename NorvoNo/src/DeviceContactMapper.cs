/*
 * Converts a device address-book entry into a contact or a lead model, or into the matching import
 * view model. It also compares labels after stripping a fixed set of marker characters. Contacts
 * receive both addresses and every phone kind. Leads have one address slot, so the first address
 * is used when it has a value and the second otherwise, and only the main, fax and mobile phones
 * carry over. Leads also take the website, which contacts do not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.DeviceContact;
using NorvoNo.ViewModels;

namespace NorvoNo
{
    public static class DeviceContactMapper
    {
        /// <summary>
        /// A null searchFor always gives false, and a null label gives false too. Otherwise the
        /// comparison ignores case after removing $, !, _, &lt; and &gt;. Example: First_Name
        /// matches &lt;firstname&gt;, since both become firstname.
        /// </summary>
        public static bool IsMatch(string searchFor, string label)
        {
            if (searchFor == null && label == null)
            {
                return false;
            }

            var searchForCleaned = CleanString(searchFor);
            var labelCleaned = CleanString(label);

            if (searchForCleaned == null)
            {
                return false;
            }

            return searchForCleaned.Equals(labelCleaned, System.StringComparison.OrdinalIgnoreCase);
        }

        private static string CleanString(string value)
        {
            // The characters are removed anywhere in the string, not just at the ends.
            return value?.Replace("$", "").Replace("!", "").Replace("_", "").Replace("<", "").Replace(">", "");
        }

        public static ImportContactViewModel MapToImportContactViewModel(DeviceContactDetail deviceContact)
        {
            return new ImportContactViewModel(MapToContact(deviceContact));
        }

        public static Contact MapToContact(DeviceContactDetail deviceContact)
        {
            var contact = new Contact
            {
                TAGS = new List<ContactTag>(deviceContact.Tags.Select(x => new ContactTag { TAG_NAME = x }).ToList()),
                SALUTATION = deviceContact.Salutation,
                FIRST_NAME = deviceContact.FirstName,
                LAST_NAME = deviceContact.LastName,
                EMAIL_ADDRESS = deviceContact.Email,
                PHONE = deviceContact.Phone,
                PHONE_FAX = deviceContact.PhoneFax,
                PHONE_HOME = deviceContact.PhoneHome,
                PHONE_OTHER = deviceContact.PhoneOther,
                PHONE_MOBILE = deviceContact.PhoneMobile,
                PHONE_ASSISTANT = deviceContact.PhoneAssistant,
                ADDRESS_MAIL_STREET = deviceContact.Address1_Street,
                ADDRESS_MAIL_CITY = deviceContact.Address1_City,
                ADDRESS_MAIL_STATE = deviceContact.Address1_State,
                ADDRESS_MAIL_POSTCODE = deviceContact.Address1_Postcode,
                ADDRESS_MAIL_COUNTRY = deviceContact.Address1_Country,
                ADDRESS_OTHER_STREET = deviceContact.Address2_Street,
                ADDRESS_OTHER_CITY = deviceContact.Address2_City,
                ADDRESS_OTHER_STATE = deviceContact.Address2_State,
                ADDRESS_OTHER_POSTCODE = deviceContact.Address2_Postcode,
                ADDRESS_OTHER_COUNTRY = deviceContact.Address2_Country,
                TITLE = deviceContact.JobTitle,
                ORGANIZATION_NAME = deviceContact.OrganizationName
            };
            return contact;
        }

        /// <summary>
        /// mapFirstToLastIfEmpty is passed through to MapToLead unchanged.
        /// </summary>
        public static ImportLeadViewModel MapToImportLeadViewModel(DeviceContactDetail deviceContact, bool mapFirstToLastIfEmpty = false)
        {
            return new ImportLeadViewModel(MapToLead(deviceContact, mapFirstToLastIfEmpty));
        }

        public static Lead MapToLead(DeviceContactDetail deviceContact, bool mapFirstToLastIfEmpty = false)
        {
            //if there is only a first name and no last name, move it to the last name - leads need a last name - this is mostly for transferred card contacts
            if (mapFirstToLastIfEmpty && string.IsNullOrEmpty(deviceContact.LastName) && !string.IsNullOrEmpty(deviceContact.FirstName))
            {
                // This changes the caller's deviceContact too, so later mappings of the same
                // object see the moved name. Example: FirstName Sam with an empty LastName gives
                // LastName Sam and FirstName empty.
                deviceContact.LastName = deviceContact.FirstName;
                deviceContact.FirstName = string.Empty;
            }

            var lead = new Lead();
            lead.TAGS = new List<LeadTag>(deviceContact.Tags.Select(x => new LeadTag { TAG_NAME = x }).ToList());
            lead.SALUTATION = deviceContact.Salutation;
            lead.FIRST_NAME = deviceContact.FirstName;
            lead.LAST_NAME = deviceContact.LastName;
            lead.EMAIL_ADDRESS = deviceContact.Email;
            lead.PHONE_NUMBER = deviceContact.Phone;
            lead.FAX_NUMBER = deviceContact.PhoneFax;
            lead.MOBILE_PHONE_NUMBER = deviceContact.PhoneMobile;
            lead.WEBSITE_URL = deviceContact.Website;

            // When neither address has a value, the lead's address fields stay as new Lead() left
            // them.
            if (deviceContact.Address1HasValue)
            {
                lead.ADDRESS_STREET = deviceContact.Address1_Street;
                lead.ADDRESS_CITY = deviceContact.Address1_City;
                lead.ADDRESS_STATE = deviceContact.Address1_State;
                lead.ADDRESS_POSTCODE = deviceContact.Address1_Postcode;
                lead.ADDRESS_COUNTRY = deviceContact.Address1_Country;
            }
            else if (deviceContact.Address2HasValue)
            {
                lead.ADDRESS_STREET = deviceContact.Address2_Street;
                lead.ADDRESS_CITY = deviceContact.Address2_City;
                lead.ADDRESS_STATE = deviceContact.Address2_State;
                lead.ADDRESS_POSTCODE = deviceContact.Address2_Postcode;
                lead.ADDRESS_COUNTRY = deviceContact.Address2_Country;
            }

            lead.TITLE = deviceContact.JobTitle;
            lead.ORGANIZATION_NAME = deviceContact.OrganizationName;

            return lead;
        }
    }
}
