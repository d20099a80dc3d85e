/*
 * Copies a VCard into the two flat contact records used elsewhere, BL.Contact and
 * DeviceContactDetail. Both conversions follow the same rules. Names and prefix map directly and
 * only the first email is kept. Phones fill fixed slots, and addresses are chosen by their
 * home/work type. The device version differs only in its field names and in turning a null Org or
 * Title into an empty string.
 */
using System.Linq;
using NorvoNo.DeviceContact;

namespace NorvoNo.Utility.VCard
{
	public static class VCardExtensions
	{
		public static BL.Contact ToContact(this VCard vCard)
		{
			var contact = new BL.Contact();
			contact.FIRST_NAME = vCard.GivenName;
			contact.LAST_NAME = vCard.Surname;
			contact.SALUTATION = vCard.Prefix;
			// Only the first email in the list, if any; its Pref flag is not consulted.
			contact.EMAIL_ADDRESS = vCard.Emails.FirstOrDefault()?.Address;
            if (vCard.Phones != null)
            {
				foreach (var phone in vCard.Phones)
				{
                    // Each phone fills at most one slot: the first empty one whose test it passes,
                    // in this order: mobile for CELL, main for preferred or non-fax work, fax,
                    // home for non-fax home, then other. Example: cell, work voice, work fax and
                    // home voice land in mobile, main, fax and home. Once all five slots are set,
                    // further numbers are dropped.
                    if (contact.PHONE_MOBILE == null && phone.PhoneTypes.HasFlag(PhoneTypes.CELL))
					{
						contact.PHONE_MOBILE = phone.Number;
					}
					else if (contact.PHONE == null && (phone.Pref || (!phone.PhoneTypes.HasFlag(PhoneTypes.FAX)
						&& phone.HomeWorkTypes == HomeWorkTypes.WORK)))
					{
						contact.PHONE = phone.Number;
					}
					else if (contact.PHONE_FAX == null && phone.PhoneTypes.HasFlag(PhoneTypes.FAX))
					{
						contact.PHONE_FAX = phone.Number;
					}
					else if (contact.PHONE_HOME == null && !phone.PhoneTypes.HasFlag(PhoneTypes.FAX)
						&& phone.HomeWorkTypes == HomeWorkTypes.HOME)
					{
						contact.PHONE_HOME = phone.Number;
					}
					else if (contact.PHONE_OTHER == null)
					{
						contact.PHONE_OTHER = phone.Number;
					}
				}
			}
            if (vCard.Addresses != null)
			{
                // The first WORK address becomes the mail address; later WORK addresses are
                // ignored.
                var address = vCard.Addresses.FirstOrDefault(x => x.HomeWorkType == HomeWorkTypes.WORK);
                if (address != null)
                {
					contact.ADDRESS_MAIL_CITY = address.Locality;
					contact.ADDRESS_MAIL_COUNTRY = address.Country;
					contact.ADDRESS_MAIL_POSTCODE = address.Postcode;
					contact.ADDRESS_MAIL_STATE = address.Region;
					contact.ADDRESS_MAIL_STREET = address.Street;
				}
                // The other address is the first HOME one or, failing that, the first untyped one.
                // It can't be the mail address, because the types differ.
                var otherAddress = vCard.Addresses?.FirstOrDefault(x => x.HomeWorkType == HomeWorkTypes.HOME);
                if (otherAddress == null)
				{
                    otherAddress = vCard.Addresses.FirstOrDefault(x => x.HomeWorkType == HomeWorkTypes.None);
                }
                if (otherAddress != null)
				{
					contact.ADDRESS_OTHER_CITY = otherAddress.Locality;
					contact.ADDRESS_OTHER_COUNTRY = otherAddress.Country;
					contact.ADDRESS_OTHER_POSTCODE = otherAddress.Postcode;
					contact.ADDRESS_OTHER_STATE = otherAddress.Region;
					contact.ADDRESS_OTHER_STREET = otherAddress.Street;
				}
			}
			// Copied as-is, so a null Title or Org stays null here.
			contact.TITLE = vCard.Title;
			contact.ORGANIZATION_NAME = vCard.Org;

			return contact;
		}

		public static DeviceContactDetail ToDeviceContactDetail(this VCard vCard)
		{
			var deviceContactDetail = new DeviceContactDetail();
			deviceContactDetail.FirstName = vCard.GivenName;
			deviceContactDetail.LastName = vCard.Surname;
			deviceContactDetail.Salutation = vCard.Prefix;
			deviceContactDetail.Email = vCard.Emails.FirstOrDefault()?.Address;
			if (vCard.Phones != null)
			{
				foreach (var phone in vCard.Phones)
				{
					// Same slot order and rules as in ToContact.
					if (deviceContactDetail.PhoneMobile == null && phone.PhoneTypes.HasFlag(PhoneTypes.CELL))
					{
						deviceContactDetail.PhoneMobile = phone.Number;
					}
					else if (deviceContactDetail.Phone == null && (phone.Pref || (!phone.PhoneTypes.HasFlag(PhoneTypes.FAX)
						&& phone.HomeWorkTypes == HomeWorkTypes.WORK)))
					{
						deviceContactDetail.Phone = phone.Number;
					}
					else if (deviceContactDetail.PhoneFax == null && phone.PhoneTypes.HasFlag(PhoneTypes.FAX))
					{
						deviceContactDetail.PhoneFax = phone.Number;
					}
					else if (deviceContactDetail.PhoneHome == null && !phone.PhoneTypes.HasFlag(PhoneTypes.FAX)
						&& phone.HomeWorkTypes == HomeWorkTypes.HOME)
					{
						deviceContactDetail.PhoneHome = phone.Number;
					}
					else if (deviceContactDetail.PhoneOther == null)
					{
						deviceContactDetail.PhoneOther = phone.Number;
					}
				}
			}
			if (vCard.Addresses != null)
			{
				var address = vCard.Addresses.FirstOrDefault(x => x.HomeWorkType == HomeWorkTypes.WORK);
				if (address != null)
				{
					deviceContactDetail.Address1_City = address.Locality;
					deviceContactDetail.Address1_Country = address.Country;
					deviceContactDetail.Address1_Postcode = address.Postcode;
					deviceContactDetail.Address1_State = address.Region;
					deviceContactDetail.Address1_Street = address.Street;
				}
				var otherAddress = vCard.Addresses?.FirstOrDefault(x => x.HomeWorkType == HomeWorkTypes.HOME);
				if (otherAddress == null)
				{
					otherAddress = vCard.Addresses.FirstOrDefault(x => x.HomeWorkType == HomeWorkTypes.None);
				}
				if (otherAddress != null)
				{
					deviceContactDetail.Address2_City = otherAddress.Locality;
					deviceContactDetail.Address2_Country = otherAddress.Country;
					deviceContactDetail.Address2_Postcode = otherAddress.Postcode;
					deviceContactDetail.Address2_State = otherAddress.Region;
					deviceContactDetail.Address2_Street = otherAddress.Street;
				}
			}
			// Unlike in ToContact, these two fields are never left null.
			deviceContactDetail.OrganizationName = vCard.Org ?? string.Empty;
			deviceContactDetail.JobTitle = vCard.Title ?? string.Empty;
			return deviceContactDetail;
		}
	}
}
