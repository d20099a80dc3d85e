namespace NorvoNo.Utility.VCard
{
    /// <summary>
    /// Represents the email address of the card owner. The initial expected type identifier for the
    /// EMAIL property is "INTERNET".
    /// </summary>
    public class EmailAddress
    {
        #region Constructors

        public EmailAddress()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Address is null until set. ToContact and ToDeviceContactDetail read only the first email
        /// in the collection, so Pref does not affect which one is chosen.
        /// </summary>
        private string address = null;
        private bool pref;

        /// <summary>
        /// Email Address.
        /// </summary>
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>
        /// Priority or the preference of this email as an alternative suggested way to contact this
        /// person.
        /// </summary>
        public bool Pref
        {
            get
            {
                return pref;
            }
            set
            {
                pref = value;
            }
        }

        #endregion
    }
}
