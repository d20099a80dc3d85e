using System;

namespace NorvoNo.Utility.VCard
{
    /// <summary>
    /// Represents address of the card owner.
    /// </summary>
	public class Address
	{
		#region Public Properties

		/// <summary>
		/// Every string setter trims trailing '\n' and '\r'. Setting null throws
		/// NullReferenceException, because TrimEnd is called on the value.
		/// </summary>
		private readonly char[] lineBreak = new char[] { '\n', '\r' };
		private string po = null;
		private string ext = null;
		private string street = null;
		private string locality = null;
		private string region = null;
		private string postcode = null;
		private string country = null;
		/// <summary>
		/// When no HOME address exists, the contact mapping picks the first address left at None as
		/// the other address.
		/// </summary>
		private HomeWorkTypes homeWorkType = HomeWorkTypes.None;

		/// <summary>
		/// Post Office Box, post office numbers
		/// </summary>
		public string POBox
		{
			get { return po; }
			set { po = value.TrimEnd(lineBreak); }
		}

		/// <summary>
		/// Extended Address, like apartment or suite numbers
		/// </summary>
		public string Ext
		{
			get { return ext; }
			set { ext = value.TrimEnd(lineBreak); }
		}

		/// <summary>
		/// Street Address
		/// </summary>
		public string Street
		{
			get { return street; }
			set { street = value.TrimEnd(lineBreak); }
		}

		/// <summary>
		/// Locality, town or city
		/// </summary>
		public string Locality
		{
			get { return locality; }
			set { locality = value.TrimEnd(lineBreak); }
		}

		/// <summary>
		/// Region. part of the country, state, county, etc.
		/// </summary>
		public string Region
		{
			get { return region; }
			set { region = value.TrimEnd(lineBreak); }
		}

		/// <summary>
		/// Postal code
		/// </summary>
		public string Postcode
		{
			get { return postcode; }
			set { postcode = value.TrimEnd(lineBreak); }
		}

		/// <summary>
		/// Country
		/// </summary>
		public string Country
		{
			get { return country; }
			set { country = value.TrimEnd(lineBreak); }
		}

		/// <summary>
		/// Type of Home - HOME, WORK or None
		/// </summary>
		public HomeWorkTypes HomeWorkType
		{
			get { return homeWorkType; }
			set { homeWorkType = value; }
		}

		#endregion
    }
}
