using System;
using System.Collections.ObjectModel;

namespace NorvoNo.Utility.VCard
{
	/// <summary>
	/// Represents all the information about an contact.
	/// </summary>
	public class VCard
	{
		#region Constructors

		public VCard()
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Every string setter trims trailing '\n' and '\r' and throws on null. Each getter returns
		/// null until its setter runs.
		/// </summary>
		private readonly char[] lineBreak = new char[] { '\n', '\r' };
		private string formattedName = null;
		private string surname = null;
		private string givenName = null;
		private string middleName = null;
		private string prefix = null;
		private string suffix = null;
		private string title = null;
		/// <summary>
		/// Birthday and Rev stay at DateTime.MinValue until set. Compare against that value to tell
		/// whether a card supplied them.
		/// </summary>
		private DateTime bday = DateTime.MinValue;
		private DateTime rev = DateTime.MinValue;
		private string org = null;
		private string department = null;
		private string note = null;
		private string role = null;
		/// <summary>
		/// The collections start empty, not null, but their setters accept null. ToContact checks
		/// Phones and Addresses for null yet reads Emails without a check, so Emails must not be
		/// set to null.
		/// </summary>
		private Collection<Address> addresses = new Collection<Address>();
		private Collection<PhoneNumber> phones = new Collection<PhoneNumber>();
		private Collection<EmailAddress> emails = new Collection<EmailAddress>();
		private Collection<URL> urls = new Collection<URL>();
		/// <summary>
		/// Represents the formatted string which is used to refer to this person.
		/// </summary>
		public string FormattedName
		{
			get
			{
				return formattedName;
			}
			set
			{
				formattedName = value.TrimEnd(lineBreak);
			}
		}

		/// <summary>
		/// Surname
		/// </summary>
		public string Surname
		{
			get
			{
				return surname;
			}
			set
			{
				surname = value.TrimEnd(lineBreak);
			}
		}

		/// <summary>
		/// GivenName
		/// </summary>
		public string GivenName
		{
			get
			{
				return givenName;
			}
			set
			{
				givenName = value.TrimEnd(lineBreak);
			}
		}

		/// <summary>
		/// Middle Name
		/// </summary>
		public string MiddleName
		{
			get
			{
				return middleName;
			}
			set
			{
				middleName = value.TrimEnd(lineBreak);
			}
		}

		/// <summary>
		/// Prefix (Like Mr. Mrs. Miss)
		/// </summary>
		public string Prefix
		{
			get
			{
				return prefix;
			}
			set
			{
				prefix = value.TrimEnd(lineBreak);
			}
		}

		/// <summary>
		/// Suffix
		/// </summary>
		public string Suffix
		{
			get
			{
				return suffix;
			}
			set
			{
				suffix = value.TrimEnd(lineBreak);
			}
		}

		/// <summary>
		/// Title
		/// </summary>
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value.TrimEnd(lineBreak);
			}
		}

		/// <summary>
		/// BDay
		/// </summary>
		public DateTime Birthday
		{
			get
			{
				return bday;
			}
			set
			{
				bday = value;
			}
		}

		/// <summary>
		/// REV
		/// </summary>
		public DateTime Rev
		{
			get
			{
				return rev;
			}
			set
			{
				rev = value;
			}
		}

		/// <summary>
		/// Orginisation name
		/// </summary>
		public string Org
		{
			get
			{
				return org;
			}
			set
			{
				org = value.TrimEnd(lineBreak);
			}
		}

		/// <summary>
		/// Department
		/// </summary>
		public string Department
		{
			get
			{
				return department;
			}
			set
			{
				department = value.TrimEnd(lineBreak);
			}
		}

		/// <summary>
		/// Note
		/// </summary>
		public string Note
		{
			get
			{
				return note;
			}
			set
			{
				note = value.TrimEnd(lineBreak);
			}
		}

		/// <summary>
		/// Role
		/// </summary>
		public string Role
		{
			get
			{
				return role;
			}
			set
			{
				role = value.TrimEnd(lineBreak);
			}
		}

		/// <summary>
		/// Location of the person.
		/// </summary>
		public Collection<Address> Addresses
		{
			get
			{
				return addresses;
			}
			set
			{
				addresses = value;
			}
		}

		/// <summary>
		/// Telephone numbers at which the person may be contacted.
		/// </summary>
		public Collection<PhoneNumber> Phones
		{
			get
			{
				return phones;
			}
			set
			{
				phones = value;
			}
		}

		/// <summary>
		/// Email addresses associated with this person.
		/// </summary>
		public Collection<EmailAddress> Emails
		{
            get
			{
				return emails;
			}
			set
			{
				emails = value;
			}
		}

		/// <summary>
		/// Web sites associated with this person.
		/// </summary>
		public Collection<URL> URLs
		{
			get
			{
				return urls;
			}
			set
			{
				urls = value;
			}
		}

		#endregion
	}
}
