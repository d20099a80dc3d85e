/*
 * Reads the device address book through Android's ContentResolver and turns its rows into the
 * app's contact models. Raw-contact rows give counts, contact ids and account names. The
 * aggregated contacts table gives ids and display names, and per-contact data rows, told apart by
 * mimetype, fill in phones, emails, websites, addresses, organisation and photo. An address book
 * is an account name; rows with no account name are grouped under LocalAddressBookId, which
 * GetAddressBookCondition turns back into an IS NULL test. The query methods catch exceptions
 * around their cursor work, report them as warnings and return what they had gathered, so callers
 * get 0 or a partial list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Provider;
using AndroidX.Core.Content;
using NorvoNo.DeviceContact;
using Color = Android.Graphics.Color;
using ContactsPerms = Android.Manifest.Permission;
using Permission = Android.Content.PM.Permission;

namespace NorvoNo.Shared.Droid;

/// <summary>
/// Collects contacts from the supported providers and creates a list for synchronisation
/// </summary>
public class ContactProvider : IContactProvider
{
    /// <summary>
    /// Supplies the ContentResolver for every query and for the permission check.
    /// </summary>
    private Context context;

    // The condition to remove non-actual contacts (e.g. ones whose names only show the userid)
    private readonly string NameRequiredCondition = "display_name_source=40";

    // Represents the phone provided account (either SIM or Phone)
    private readonly string LocalAddressBookId = "LocalAddressBookId";

    public ContactProvider(Context context)
    {
        this.context = context;
    }

    public bool HasPermission()
    {
        // Checks only READ_CONTACTS; none of the query methods call this themselves.
        return ContextCompat.CheckSelfPermission(this.context, ContactsPerms.ReadContacts) == Permission.Granted;
    }

    public int GetContactCount(string addressBookId = null)
    {
        // Only _id is projected because the method needs just the row count.
        var projection = new string[] { "_id" };

        ICursor cursor = null;
        try
        {
            var whereClause = this.NameRequiredCondition;
            if (!string.IsNullOrWhiteSpace(addressBookId))
            {
                // Example: addressBookId "Work" makes the clause the name condition followed by
                // AND account_name='Work'.
                whereClause += $" AND {GetAddressBookCondition(addressBookId)}";
            }
            // Counts raw-contact rows, so one person stored in several raw contacts of the account
            // counts more than once.
            cursor = this.context.ContentResolver.Query(ContactsContract.RawContacts.ContentUri, projection, whereClause, null, null);
            return cursor.Count;
        }
        catch (System.Exception ex)
        {
            AlrivanServices.CrashReporter.ReportWarning(ex);
        }
        finally
        {
            cursor?.Close();
        }
        // Reached only when the query or Count threw; the warning has been reported and the count
        // falls back to 0.
        return 0;
    }

    /// <summary>
    /// Returns a list of all the contact ids for the contacts in the specified address book
    /// </summary>
    public List<string> GetContactIds(string addressBookId = null)
    {
        // Ids come from raw contacts and the list isn't de-duplicated, so a contact with two raw
        // contacts in the account appears twice.
        var contactIds = new List<string>();

        // Get contact ids
        //
        var projection = new string[] { "contact_id" };

        ICursor cursor = null;
        try
        {
            var whereClause = this.NameRequiredCondition;
            if (!string.IsNullOrWhiteSpace(addressBookId))
            {
                whereClause += $" AND {GetAddressBookCondition(addressBookId)}";
            }
            cursor = this.context.ContentResolver.Query(ContactsContract.RawContacts.ContentUri, projection, whereClause, null, null);
            // On an empty cursor MoveToFirst leaves it after the last row, so the loop body never
            // runs and an empty list comes back.
            cursor.MoveToFirst();
            while (cursor.IsAfterLast == false)
            {
                var idStr = cursor.GetColumnValueString(projection[0]);
                // Only values that parse as a 32-bit int are kept; the string itself, not the
                // parsed number, is stored.
                if (int.TryParse(idStr, out _))
                {
                    contactIds.Add(idStr);
                }
                cursor.MoveToNext();
            }
        }
        catch (System.Exception ex)
        {
            // Ids collected before the failure are still returned.
            AlrivanServices.CrashReporter.ReportWarning(ex);
        }
        finally
        {
            cursor?.Close();
        }
        return contactIds;
    }

    public List<DeviceAddressBook> GetAddressBooks()
    {
        var addressBooks = new List<DeviceAddressBook>();
        var projection = new string[] { "account_name" };
        // Tracks account names already emitted, so each address book appears once even though the
        // cursor has one row per raw contact.
        var addressBookIds = new HashSet<string>();

        ICursor cursor = null;
        try
        {
            // Sorting by account_name keeps the rows of each account together.
            cursor = this.context.ContentResolver.Query(ContactsContract.RawContacts.ContentUri, projection, null, null, "account_name");
            cursor.MoveToFirst();
            while (!cursor.IsAfterLast)
            {
                var addressBookId = cursor.GetColumnValueString("account_name")?.Trim();
                if (string.IsNullOrWhiteSpace(addressBookId))
                {
                    // Null or blank account names fold into the single local book, whose filter
                    // GetAddressBookCondition writes as account_name IS NULL.
                    addressBookId = this.LocalAddressBookId;
                }

                // The count check runs only for names not yet seen. A name whose count is 0 is
                // never added to the set, so each later row with that name repeats the count
                // query.
                if (!addressBookIds.Contains(addressBookId) && GetContactCount(addressBookId) > 0)
                {
                    addressBookIds.Add(addressBookId);
                    // The local book gets a localised display name; other books use the account
                    // name as both Id and Name.
                    var addressBook = new DeviceAddressBook
                    {
                        Id = addressBookId,
                        Name = addressBookId == this.LocalAddressBookId ? ResourceName.Phone.ToLocalized() : addressBookId
                    };
                    addressBooks.Add(addressBook);
                }
                cursor.MoveToNext();
            }
        }
        catch (System.Exception ex)
        {
            AlrivanServices.CrashReporter.ReportWarning(ex);
        }
        finally
        {
            cursor?.Close();
        }

        return addressBooks;
    }

    /// <summary>
    /// Returns the details for the specified contacts
    /// </summary>
    public List<DeviceContactDetail> GetContactDetails(List<string> contactIds)
    {
        var contacts = new List<DeviceContactDetail>();

        // URI of the data table, queried once per contact for its detail rows.
        var idUri = ContactsContract.Data.ContentUri;

        var proj = new string[]
        {
            "_id",
            "display_name",
        };


        ICursor cursor = null;
        try
        {
            // Non-numeric ids are dropped before joining, so only digits reach the SQL text; for
            // example ["12", "x", "7"] gives _id IN (12,7).
            var idQuery = $"_id IN ({string.Join(",", contactIds.Where(id => long.TryParse(id, out _)))})";
            // Rows come back ordered by sort_key, so the result follows the provider's sort order,
            // not the order of contactIds.
            cursor = this.context.ContentResolver.Query(ContactsContract.Contacts.ContentUri, proj, idQuery, null, "sort_key");
            cursor.MoveToFirst();
            while (cursor.IsAfterLast == false)
            {
                var contact = new DeviceContactDetail();
                // Every imported contact carries this fixed tag.
                contact.Tags = new List<string> { "_imported_from_mobile_" };
                var contactId = cursor.GetColumnValueLong("_id");
                var name = cursor.GetColumnValueString("display_name")?.Trim();
                if (!string.IsNullOrWhiteSpace(name))
                {
                    // Splits at the last space: "Alex Jo Doe" gives FirstName "Alex Jo" and
                    // LastName "Doe", while a single word fills only FirstName.
                    var lastSpaceIndex = name.LastIndexOf(' ');
                    if (lastSpaceIndex > 0)
                    {
                        contact.FirstName = name.Substring(0, lastSpaceIndex);
                        contact.LastName = name.Substring(lastSpaceIndex + 1);
                    }
                    else
                    {
                        contact.FirstName = name;
                    }
                }

                // Returns one data row per detail item of this contact; the mimetype column says
                // which kind of detail each row holds.
                var innerCursor = this.context.ContentResolver.Query(idUri, null, $"contact_id={contactId}", null, null);
                innerCursor.MoveToFirst();
                while (innerCursor.IsAfterLast == false)
                {
                    var mimeType = innerCursor.GetColumnValueString("mimetype");
                    switch (mimeType)
                    {
                        case "vnd.android.cursor.item/organization":
                            // Organization rows overwrite each other, so the last one read wins.
                            // The phone, email, website and address fields below keep the first
                            // value instead.
                            contact.OrganizationName = innerCursor.GetColumnValueString("data1");
                            contact.JobTitle = innerCursor.GetColumnValueString("data4");
                            break;

                        case "vnd.android.cursor.item/phone_v2":
                            // We can order these based on importance (data2 == phone type)
                            // https://developer.android.com/reference/android/provider/ContactsContract.CommonDataKinds.Phone.html
                            var phone = innerCursor.GetColumnValueString("data1");
                            // data2 holds the phone type, and several types share one field. Each
                            // field keeps the first number seen for its group, and types with no
                            // case are dropped.
                            var phoneType = innerCursor.GetColumnValueInt("data2");
                            switch (phoneType)
                            {
                                case 1:
                                    if (string.IsNullOrWhiteSpace(contact.PhoneHome))
                                    {
                                        contact.PhoneHome = phone;
                                    }
                                    break;

                                case 2:
                                    if (string.IsNullOrWhiteSpace(contact.PhoneMobile))
                                    {
                                        contact.PhoneMobile = phone;
                                    }
                                    break;

                                case 7:
                                case 0:
                                    if (string.IsNullOrWhiteSpace(contact.PhoneOther))
                                    {
                                        contact.PhoneOther = phone;
                                    }
                                    break;

                                case 3:
                                case 10:
                                    if (string.IsNullOrWhiteSpace(contact.Phone))
                                    {
                                        contact.Phone = phone;
                                    }
                                    break;

                                case 4:
                                case 5:
                                case 13:
                                    if (string.IsNullOrWhiteSpace(contact.PhoneFax))
                                    {
                                        contact.PhoneFax = phone;
                                    }
                                    break;

                                case 19:
                                    if (string.IsNullOrWhiteSpace(contact.PhoneAssistant))
                                    {
                                        contact.PhoneAssistant = phone;
                                    }
                                    break;
                            }
                            break;

                        case "vnd.android.cursor.item/email_v2":
                            // Only the first email row is kept.
                            if (string.IsNullOrWhiteSpace(contact.Email))
                            {
                                contact.Email = innerCursor.GetColumnValueString("data1"); //EMAIL
                            }
                            break;

                        case "vnd.android.cursor.item/website":
                            if (string.IsNullOrWhiteSpace(contact.Website))
                            {
                                contact.Website = innerCursor.GetColumnValueString("data1");
                            }
                            break;

                        case "vnd.android.cursor.item/postal-address_v2":
                            // Type 2 rows fill Address1 and types 0, 1 and 3 share Address2. Each
                            // slot takes only the first matching row, and other types are ignored.
                            var addrType = innerCursor.GetColumnValueInt("data2");
                            switch (addrType)
                            {
                                case 2:
                                    if (!contact.Address1HasValue)
                                    {
                                        // data5 is used only when data4 is null; an empty data4
                                        // string is kept as the street.
                                        contact.Address1_Street = innerCursor.GetColumnValueString("data4") ?? innerCursor.GetColumnValueString("data5");
                                        contact.Address1_City = innerCursor.GetColumnValueString("data7");
                                        contact.Address1_State = innerCursor.GetColumnValueString("data8");
                                        contact.Address1_Postcode = innerCursor.GetColumnValueString("data9");
                                        contact.Address1_Country = innerCursor.GetColumnValueString("data10");
                                    }
                                    break;

                                case 0:
                                case 1:
                                case 3:
                                    if (!contact.Address2HasValue)
                                    {
                                        contact.Address2_Street = innerCursor.GetColumnValueString("data4") ?? innerCursor.GetColumnValueString("data5");
                                        contact.Address2_City = innerCursor.GetColumnValueString("data7");
                                        contact.Address2_State = innerCursor.GetColumnValueString("data8");
                                        contact.Address2_Postcode = innerCursor.GetColumnValueString("data9");
                                        contact.Address2_Country = innerCursor.GetColumnValueString("data10");
                                    }
                                    break;
                            }
                            break;
                    }
                    innerCursor.MoveToNext();
                }
                // Closed per contact, so only one inner cursor stays open at a time.
                innerCursor.Close();

                contacts.Add(contact);
                cursor.MoveToNext();
            }
        }
        catch (System.Exception ex)
        {
            // Contacts read before the failure are still returned.
            AlrivanServices.CrashReporter.ReportWarning(ex);
        }
        finally
        {
            cursor?.Close();
        }

        return contacts;
    }

    public List<DeviceContactHeader> GetContactsForList(string addressBookId = null)
    {
        var contacts = new List<DeviceContactHeader>();

        var projection = new string[] { "_id", "display_name" };

        // The account filter is applied indirectly: raw-contact ids from GetContactIds become an
        // _id IN list on the aggregated contacts table.
        var whereClause = this.NameRequiredCondition;
        if (!string.IsNullOrWhiteSpace(addressBookId))
        {
            var contactIds = this.GetContactIds(addressBookId);
            whereClause += $" AND _id IN ({string.Join(",", contactIds)})";
        }
        // This query runs before the try block, so an exception from it reaches the caller rather
        // than the crash reporter.
        var cursor = this.context.ContentResolver.Query(ContactsContract.Contacts.ContentUri, projection, whereClause, null, "sort_key");

        try
        {
            cursor.MoveToFirst();
            while (cursor.IsAfterLast == false)
            {
                var id = cursor.GetColumnValueString("_id");
                var name = cursor.GetColumnValueString("display_name");
                var contact = new DeviceContactHeader { Id = id, Name = name };

                var innerCursor = this.context.ContentResolver.Query(ContactsContract.Data.ContentUri, null, $"contact_id={id}", null, null);
                innerCursor.MoveToFirst();
                while (innerCursor.IsAfterLast == false)
                {
                    var mimeType = innerCursor.GetColumnValueString("mimetype");

                    switch (mimeType)
                    {
                        case "vnd.android.cursor.item/organization":
                            // Later organization or photo rows overwrite earlier ones, so the last
                            // row read wins.
                            contact.Organisation = innerCursor.GetColumnValueString("data1");
                            break;

                        case "vnd.android.cursor.item/photo":
                            // The photo row's data15 column is kept as raw bytes; no decoding
                            // happens here.
                            contact.RawAvatarBytes = innerCursor.GetColumnValueBlob("data15");
                            break;

                        default:
                            break;
                    }
                    innerCursor.MoveToNext();
                }
                contacts.Add(contact);
                innerCursor.Close();

                cursor.MoveToNext();
            }
        }
        catch (System.Exception ex)
        {
            AlrivanServices.CrashReporter.ReportWarning(ex);
        }
        finally
        {
            cursor?.Close();
        }

        return contacts;
    }

    private string GetAddressBookCondition(string addressBookId)
    {
        // Every caller here passes a non-blank id; null is rejected outright rather than producing
        // a broken clause.
        if (addressBookId == null)
        {
            throw new ArgumentNullException(nameof(addressBookId));
        }

        var whereClause = "account_name";
        if (addressBookId == this.LocalAddressBookId)
        {
            whereClause += " IS NULL";
        }
        else
        {
            // Single quotes are doubled so the value stays one SQL string literal: Bob's becomes
            // account_name='Bob''s'.
            whereClause += $"='{addressBookId.Replace("'", "''")}'";
        }
        return whereClause;
    }
}
