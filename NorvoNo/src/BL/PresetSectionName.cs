/*
 * Gathers the section names as string constants, so code can refer to a shared member instead of
 * retyping each literal. The class holds no state and no methods. Every value except PastActivity
 * spells its own member name exactly, so the name can be read off the member without opening this
 * file.
 */
using System.Linq.Expressions;
using NorvoNo.BL.Contracts;

namespace NorvoNo.BL
{
    /// <summary>
    /// Section names are matched as exact strings, so changing a value changes the key screens look
    /// up.
    /// </summary>
    public static class PresetSectionName
    {
        /// <summary>
        /// Because these are const, each value is copied into the calling code when that code is
        /// compiled, so another assembly that uses them sees a changed value only after it is
        /// rebuilt.
        /// </summary>
        public const string GeneralDetails = "GeneralDetails";
        public const string AdditionalDetails = "AdditionalDetails";
        public const string Permissions = "Permissions";
        /// <summary>
        /// Phones, emails, URLs and addresses each come as a Main and a Custom pair whose values
        /// differ only in that suffix.
        /// </summary>
        public const string PhonesMain = "PhonesMain";
        public const string PhonesCustom = "PhonesCustom";
        public const string EmailsMain = "EmailsMain";
        public const string EmailsCustom = "EmailsCustom";
        public const string UrlsMain = "UrlsMain";
        public const string UrlsCustom= "UrlsCustom";
        public const string OtherDetails = "OtherDetails";
        public const string Social = "Social";
        public const string AddressesMain = "AddressesMain";
        public const string AddressesCustom = "AddressesCustom";
        public const string CustomFields = "CustomFields";
        public const string Value = "Value";
        public const string NameAndOccupation = "NameAndOccupation";
        public const string ContactDetails = "ContactDetails";
        public const string Address = "Address";
        public const string DatesToRemember = "DatesToRemember";
        public const string AdditionalInformation = "AdditionalInformation";
        public const string Description = "Description";
        public const string Tag = "Tag";
        public const string TaskDetails = "TaskDetails";
        public const string RelatedTo = "RelatedTo";
        public const string OrganisationName = "OrganisationName";
        public const string OrganisationContactDetails = "OrganisationContactDetails";
        public const string LeadInformation = "LeadInformation";
        public const string LeadConversionDetails = "LeadConversionDetails";
        public const string OpportunityDetails = "OpportunityDetails";
        public const string Pipeline = "Pipeline";
        public const string ProjectDetails = "ProjectDetails";
        public const string UpcomingActivities = "UpcomingActivities";
        /// <summary>
        /// Unlike the other values here, this one contains a space.
        /// </summary>
        public const string PastActivity = "Past Activity";
        /// <summary>
        /// From here on the values again equal their member names, as they do before PastActivity.
        /// </summary>
        public const string RecordDetails = "RecordDetails";
        public const string NoteDetails = "NoteDetails";
        public const string NoteBody = "NoteBody";
        public const string EmailDetail = "EmailDetail";
        public const string EmailBody = "EmailBody";
        public const string EventDetails = "EventDetails";
    }
}
