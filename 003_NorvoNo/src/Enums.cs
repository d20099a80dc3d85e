namespace NorvoNo
{
    /// <summary>
    /// The member names matter because UserLite.HasProductType compares them as strings.
    /// </summary>
    public enum AlrivanProductType
    {
        /// <summary>
        /// CRM Subscription
        /// </summary>
        CRM_SUBSCRIPTION, 
        /// <summary>
        /// Service Subscription
        /// </summary>
        SERVICE_SUBSCRIPTION
    }

    /// <summary>
    /// Values are implicit, in declaration order. Inserting a member shifts every later value.
    /// </summary>
    public enum LayoutRenderType
    {
        ActivitySet, 
        Address, 
        Assignment, 
        Autonumber, 
        Category, 
        Checkbox, 
        ContactLink, 
        ContactEmailLink, 
        ConvertedLeads, 
        CurrencyPrice,
        Date, 
        DateTime, 
        DateToRemember, 
        DefaultOrganisation, 
        Dropdown, 
        Email, 
        EmailEvents, 
        EmailDomains,
        EmailSentTo, 
        FileAttachments, 
        FroalaHtmlEditor, 
        FullName, 
        Image,
        Integer,
        LeadStatus, 
        LinkContact, 
        LinkOpportunity, 
        LinkOrganization, 
        Lookup,
        Json,
        Multilinetext, 
        Multiselect,
        NextLastActivityDate,
        Numeric, 
        OpportunityState, 
        OpportunityStateReason, 
        OpportunityValue,
        Percent, 
        Phone, 
        Pipeline, 
        PipelineStage, 
        PublicVisibility, 
        Rating, 
        Redactor, 
        SimplePermission,
        SocialProfile, 
        SyncedQuote, 
        Tag, 
        TaskRelatedTo, 
        TaskStatus, 
        Text, 
        TicketCcBcc, 
        Timezone, 
        UserDropdown, 
        Website
    }

    /// <summary>
    /// The order sets the implicit values 0, 1 and 2.
    /// </summary>
    public enum CrudType
    {
        Create,
        Update,
        Delete
    }
}
