/*
 * Device contact access with a permission check, address books, counts, identifiers and details;
 * three queries take an optional address book identifier that defaults to null.
 */
using System.Collections.Generic;

namespace NorvoNo.DeviceContact
{
	public interface IContactProvider
	{
		bool HasPermission();
		List<DeviceAddressBook> GetAddressBooks();
		int GetContactCount(string addressBookId = null);
		List<string> GetContactIds(string addressBookId = null);
		List<DeviceContactDetail> GetContactDetails(List<string> contactIds);
		List<DeviceContactHeader> GetContactsForList(string addressBookId = null);
	}
}
