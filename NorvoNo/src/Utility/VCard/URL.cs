namespace NorvoNo.Utility.VCard
{
    /// <summary>
    /// Represents URLs associated to the cards owner. Can be, for example, a link to the personal
    /// website.
    /// </summary>
    public class URL
    {
        #region Public Properties

        private string address;
        /// <summary>
        /// Stays None until set. The shown mapping does not read URLs.
        /// </summary>
        private HomeWorkTypes homeWorkTypes = HomeWorkTypes.None;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public HomeWorkTypes HomeWorkTypes
        {
            get { return homeWorkTypes; }
            set { homeWorkTypes = value; }
        }

        #endregion
    }
}
