using System;

namespace NorvoNo.Utility.VCard
{
    /// <summary>
    /// Represents telephone numbers of the card owner.
    /// </summary>
    public class PhoneNumber
    {
        #region Public Properties

        /// <summary>
        /// Number is null until set. ToContact fills a slot only while it is still null, so a phone
        /// with a null Number leaves its slot open for a later phone.
        /// </summary>
        private string number = null;
        private HomeWorkTypes homeWorkTypes = HomeWorkTypes.None;
        /// <summary>
        /// When true, ToContact takes this as the main PHONE, unless a CELL type already sent it to
        /// the mobile slot.
        /// </summary>
        private bool pref = false;
        /// <summary>
        /// Has no initializer, so it starts at the enum's zero value. ToContact tests it with
        /// HasFlag, so one number can carry several types.
        /// </summary>
        private PhoneTypes phoneTypes;

        /// <summary>
        /// Represents the phone number
        /// </summary>
        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        /// <summary>
        /// Type of number - HOME, WORK or None
        /// </summary>
        public HomeWorkTypes HomeWorkTypes
        {
            get { return homeWorkTypes; }
            set { homeWorkTypes = value; }
        }

        /// <summary>
        /// Preference. If the contact has more than one phone numbers, which one did this person prefer.
        /// </summary>
        public bool Pref
        {
            get { return pref; }
            set { pref = value; }
        }

        /// <summary>
        /// Types of Phone:
        /// 
        /// VOICE		Voice Telephone Number
        /// FAX		Facsimile Telephone Number
        /// MSG		Telephone Number with Voice Messaging Support
        /// CELL		Cellular Telephone Number
        /// PAGER		Paging Device Telephone Number
        /// BBS		Bulletin Board System Telephone Number
        /// MODEM		Modem Access Telephone Number
        /// CAR		Car-phone Telephone Number
        /// ISDN		ISDN Service Telephone Number
        /// VIDEO		Video Conferencing Telephone Number
        /// </summary>
        public PhoneTypes PhoneTypes
        {
            get { return phoneTypes; }
            set { phoneTypes = value; }
        }

        #endregion
    }
}
