using System;

namespace NorvoNo.Utility.VCard
{
    /// <summary>
    /// Represents full address of the card owner in a text format.
    /// </summary>
    public class Label
    {
        #region Public Properties

        /// <summary>
        /// Holds the whole printable address. It is stored as given, without the trailing
        /// line-break trimming that Address applies.
        /// </summary>
        private string address;
        /// <summary>
        /// Address in a human readable (or printable) form.
        /// </summary>
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>
        /// Stays NONE until a type is set.
        /// </summary>
        private LabelTypes labelType = LabelTypes.NONE;
        /// <summary>
        /// Type of address:
        /// DOM		Domestic delivery address type
        ///	INTL	International delivery address type
        ///	POSTAL	Postal delivery address type
        ///	PARCEL	Parcel delivery address type
        ///	HOME	Delivery address for a residence
        ///	WORK	Delivery address for a place of work
        /// </summary>
        public LabelTypes LabelType
        {
            get { return labelType; }
            set { labelType = value; }
        }

        #endregion
    }
}
