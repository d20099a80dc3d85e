namespace NorvoNo
{
    /// <summary>
    /// Values are implicit, in declaration order. Inserting or reordering members changes the
    /// numbers for any value stored or sent as an integer.
    /// </summary>
    public enum FileCloudProvider
    {
        /// <summary>
        /// The file / attachment is stored in Alrivan's native file cabinet
        /// </summary>
        Alrivan,
        /// <summary>
        /// The file / attachment is stored in Dropbox
        /// </summary>
        Dropbox,

        /// <summary>
        /// The file / attachment is stored in Box
        /// </summary>
        Box,

        /// <summary>
        /// The file / attachment is stored in OneDrive
        /// </summary>
        OneDrive,

        /// <summary>
        /// The file / attachment is stored in PandaDoc
        /// </summary>
        PandaDoc,

        /// <summary>
        /// The file / attachment is stored in Google Drive
        /// </summary>
        GoogleDrive,

        /// <summary>
        /// A Google Doc
        /// </summary>
        GoogleDoc,

        /// <summary>
        /// The file / attachment is stored in some other cloud provider that we don't know about.
        /// </summary>
        /// <remarks>If this provider is used it means there's an update in the app or the backend. It may also indicate an error.</remarks>
        Generic,

        /// <summary>
        /// Not known yet; the provider is taken from the record when it is loaded.
        /// </summary>
        DeviceFile,

        // Other names used for the providers above.
        Local = Alrivan,
        AlrivanCrm = Alrivan,
        Document = Alrivan,
        None = Alrivan,
        DropBox = Dropbox,
        Google = GoogleDrive,
        Microsoft = OneDrive,
        Other = Generic
    }
}
