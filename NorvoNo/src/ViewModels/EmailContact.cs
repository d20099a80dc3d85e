/*
 * Represents one email recipient and maps its kind to an object type. That type decides whether
 * ToString shows the name or the raw address.
 */
using NorvoNo.Reference;

namespace NorvoNo.ViewModels
{
    public class EmailContact
    {
	    public EmailContact()
	    {
	    }

	    public string Name { get; set; }
	    public EmailContactKind Kind { get; set; }
	    public ObjectType ObjectType
	    {
		    get
		    {
			    // Only the contact, lead and organisation kinds map to record types. Any other
			    // kind yields NotAvailable.
			    switch (Kind)
			    {
				    case EmailContactKind.Contact:
					    return ObjectType.Contact;

				    case EmailContactKind.Lead:
					    return ObjectType.Lead;

				    case EmailContactKind.Organisation:
					    return ObjectType.Organisation;

				    default:
					    return ObjectType.NotAvailable;
			    }			    
		    }
	    }
	    public long ObjectID { get; set; }
	    public string ImageURL { get; set; }
	    public string Email { get; set; }

	    public override string ToString()
	    {
		    // Entries with no record type are shown by email address, because they have no name
		    // worth showing.
		    return ObjectType == ObjectType.NotAvailable ? Email : Name;
	    }
    }
}
