/*
 * Declares string constants for virtual field names, each value an upper-case,
 * underscore-separated string.
 */
using System.Linq.Expressions;

namespace NorvoNo.BL
{
    public static class VirtualFieldName
    {
        public const string ConvertedLead = "CONVERTED_LEAD";
        public const string Address = "ADDRESS";
        /// <summary>
        /// The address constants all share the ADDRESS prefix, and plain Address has no suffix.
        /// </summary>
        public const string MailAddress = "ADDRESS_MAIL";
        public const string OtherAddress = "ADDRESS_OTHER";
        public const string BillingAddress = "ADDRESS_BILLING";
        public const string ShippingAddress = "ADDRESS_SHIPPING";
        public const string FullName = "FULL_NAME";
        /// <summary>
        /// The value drops the LEAD prefix that the constant name carries.
        /// </summary>
        public const string LeadReassignmentNotice = "REASSIGNMENT_NOTICE";
        /// <summary>
        /// Has the same value, TITLE, as CommonColumnNames.TITLE, so the two constants compare
        /// equal.
        /// </summary>
        public const string Title = "TITLE";
        public const string DateOfBirth = "DATE_OF_BIRTH";
        public const string OpportunityValue = "OPPORTUNITY_VALUE";
	    public const string FileAttachments = "FILE_ATTACHMENTS";
		public const string OpportunityOrProject = "OPPORTUNITY_OR_PROJECT";
		public const string NoteLinkedFrom = "NOTE_LINKED_FROM";
        public const string BidAmount = "BID_AMOUNT";
        public const string LinkChildId = "LINK_CHILD_ID";
    }
}
