namespace NorvoNo
{
    /// <summary>
    /// Values are explicit, and CRM = 0 is the default.
    /// </summary>
    public enum StandardApp
    {
        /// <summary>
        /// The CRM app.
        /// </summary>
        CRM = 0,

        /// <summary>
        /// The Service app.
        /// </summary>
        Service = 1,

        // Other spellings; ToStandardAppString lower-cases the name, so they give the same text.
        Business = 2,

        Threads = 3,

        Crm = CRM,
        SERVICE = Service
    }
}
