/*
 * Contract for adding a single email address to an address book.
 */
using NorvoNo.BL;

namespace NorvoNo
{
    public interface IAddressBookHandler
    {
	    void AddEmail(string email);
    }
}
