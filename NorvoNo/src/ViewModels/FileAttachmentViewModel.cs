/*
 * Wraps a file attachment that is either a new local byte array (ObjectID 0) or a stored record
 * from one of several file providers. The constructors set the id and provider. LoadObject then
 * fetches the detail record with the loader that matches the provider and fills the private fields
 * behind the read-only properties. LoadAlrivanFileUrl can later replace url with a fetched link.
 * Delete and IsDeletable depend on ObjectID, rawBytes and whether a record has been loaded.
 */
using System;
using NorvoNo.BL;
using NorvoNo.Reference;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.SAL;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace NorvoNo.ViewModels
{
    [Serializable, JsonObject(MemberSerialization.OptOut)]
    public class FileAttachmentViewModel : BaseViewModel
    {
        [JsonIgnore]
        private readonly IUserSettings userSettings;

        /// <summary>
        /// Set only when the loaded record's type is QuotationDocument, and passed along on Delete.
        /// </summary>
        private long? quoteDocumentId;
	    private string author;
	    private string date;
	    private string category;
	    private string fileSize;

	    private IAdvancedSecurable advancedSecurable;

		private string fileName;
	    private string description;
	    private string contentType;
	    private FileCloudProvider provider;
	    private string url;
	    private string linkedFrom;
	    private byte[] rawBytes;

	    /// <summary>
	    /// Only the id, provider and settings are set here. Author, name, size and url stay null
	    /// until LoadObject runs.
	    /// </summary>
	    public FileAttachmentViewModel(long fileAttachmentId, FileCloudProvider provider)
	    {
			ObjectID = fileAttachmentId;
		    this.provider = provider;
			userSettings = ServiceContainer.Resolve<IUserSettings>();
	    }

	    /// <summary>
	    /// For new local files; rawBytes must not be null since its length is read here.
	    /// userSettings stays unset, so LoadAlrivanFileUrl needs another constructor.
	    /// </summary>
	    public FileAttachmentViewModel(byte[] rawBytes, string fileName, string contentType)
	    {
		    var userSettings = AlrivanServices.UserSettings;
		    author = userSettings.UserName;

			this.rawBytes = rawBytes;
		    fileSize = rawBytes.LongLength.ToFileSizeLabel();
		    this.fileName = fileName;
		    this.contentType = contentType;

		    // New local files count as Alrivan files, so IsShareable is true and LinkedFrom stays
		    // empty.
		    provider = FileCloudProvider.Alrivan;
	    }

	    /// <summary>
	    /// Fills the listing fields from the related record. Author, date, description and url
	    /// still need LoadObject.
	    /// </summary>
	    public FileAttachmentViewModel(RelatedFileAttachment relatedFileAttachment)
	    {
		    ObjectID = relatedFileAttachment.RECORD_ID;
		    fileSize = relatedFileAttachment.FILE_SIZE.ToFileSizeLabel();
		    fileName = relatedFileAttachment.FILE_NAME;
		    contentType = relatedFileAttachment.CONTENT_TYPE;
		    provider = relatedFileAttachment.Provider;
			userSettings = ServiceContainer.Resolve<IUserSettings>();
		}

	    /// <summary>
	    /// ObjectID 0 means an unsaved local file, which counts as loaded only when bytes are
	    /// present. Any provider other than Alrivan or GoogleDrive falls through to the generic
	    /// cloud loader.
	    /// </summary>
	    public bool LoadObject()
	    {
		    if (ObjectID == 0)
		    {
			    return rawBytes != null;
		    }

		    switch (provider)
		    {
			    case FileCloudProvider.Alrivan:
					return LoadAlrivanFileAttachment();

				case FileCloudProvider.GoogleDrive:
				    return LoadGoogleDriveFileAttachment();

				default:
					return LoadCloudFileAttachment();
		    }

		}

	    public ObjectType ObjectType => Provider.ToObjectType();

	    private bool LoadAlrivanFileAttachment()
	    {
			var record = LoadAttachmentRecordFromApi<FileAttachment>(ObjectID);
			if (record == null)
				return false;

		    if (string.Equals(record.RECORD_TYPE, "QuotationDocument", StringComparison.OrdinalIgnoreCase))
		    {
			    quoteDocumentId = record.RECORD_ID;
		    }

		    author = record.AUTHOR;
		    // A record without a category shows the localized JPG-images label.
		    category = record.FILE_CATEGORY ?? ResourceName.FileCategory_ImagesJpg.ToLocalized();
            date = record.DATE_CREATED_UTC.ToShortDateString();
		    fileName = record.FILE_NAME;
		    description = record.DESCRIPTION;
		    contentType = record.CONTENT_TYPE;
		    fileSize = record.FILE_SIZE.ToFileSizeLabel();
		    // A default link built from the API endpoint and the id. LoadAlrivanFileUrl may
		    // overwrite it.
		    url = OperatingEnvironment.APIEndpoint + "/FileAttachments/" + ObjectID;
		    // Keeping the record makes advancedSecurable non-null, which removes the local-bytes
		    // route in IsDeletable.
		    advancedSecurable = record;

		    return true;
		}

	    /// <summary>
	    /// url is overwritten even when the fetch returns nothing, so a failed call leaves url null
	    /// and returns false.
	    /// </summary>
	    public bool LoadAlrivanFileUrl()
	    {
		    if (Provider != FileCloudProvider.Alrivan)
		    {
			    return false;
		    }

			var fileUrl = API.GetChildRecord<FileAttachmentUrl>(userSettings.ApiKey, typeof(FileAttachment), ObjectID);
			url = fileUrl?.URL;

		    return !string.IsNullOrEmpty(url);
	    }

		private bool LoadGoogleDriveFileAttachment()
		{
			var record = LoadAttachmentRecordFromApi<GoogleDriveFileAttachment>(ObjectID);
			if (record == null)
				return false;

			author = record.AUTHOR;
			date = record.DATE_CREATED_UTC.ToShortDateString();
			fileName = record.FILE_NAME;
			url = record.URL;
			// Records from these providers carry no size, so the label is blank.
			fileSize = string.Empty;
			advancedSecurable = record;

			return true;
		}

	    private bool LoadCloudFileAttachment()
	    {
		    var record = LoadAttachmentRecordFromApi<CloudFileAttachment>(ObjectID);
			if (record == null)
				return false;

			author = record.AUTHOR;
			date = record.DATE_CREATED_UTC.ToShortDateString();
			fileName = record.FILE_NAME;
			url = record.URL;
			fileSize = string.Empty;
			advancedSecurable = record;

			// A DeviceFile placeholder is replaced by the record's actual cloud provider. This
			// changes Provider, ObjectType and IsShareable for later reads.
			if (provider == FileCloudProvider.DeviceFile)
			{
				provider = record.CLOUD_PROVIDER.ToFileCloudProvider();
			}

			return true;
		}

		private T LoadAttachmentRecordFromApi<T>(long recordId) where T : class, IAttachment, IBusinessEntity
	    {
		    // Requests "{base}/{id}/Detail". A null response gives null, which each loader reports
		    // as false.
		    var url = $"{API.GetRecordBaseUrl<T>()}/{recordId}/Detail";
		    var response = API.APIRequestGet<T>(AlrivanServices.UserSettings.ApiKey, url);
		    return response?.Object;
	    }

		public string Author  => author;
		public string Date => date;
		public string Category => category;
	    public string FileSize => fileSize;

        public void Delete()
		{
			// An unsaved local file has no server record, so neither the delete call nor the
			// analytics event happens.
			if (ObjectID != 0)
			{
				Provider.DeleteFileAttachment(ObjectID, quoteDocumentId);
				AlrivanServices.UserAnalytics.PostAction(UserAction.Delete_FileAttachment);
			}
		}

		public string FileName => fileName;
		public string Description => description;
		public string ContentType => contentType;
		public FileCloudProvider Provider => provider;
		public string Url => url;

	    /// <summary>
	    /// Computed on first read and cached, including as an empty string. A provider change after
	    /// the first read is not reflected.
	    /// </summary>
	    public string LinkedFrom
	    {
		    get
		    {
			    if (linkedFrom != null)
			    {
				    return linkedFrom;
			    }

			    linkedFrom = string.Empty;
			    var resources = ServiceContainer.Resolve<ICustomResources>();
			    // Alrivan files, or providers with no caption, give an empty string.
			    if (Provider != FileCloudProvider.Alrivan && resources.FileCloudProviders.TryGetValue(Provider, out var caption))
			    {
				    linkedFrom = caption;
			    }

			    return linkedFrom;
		    }
	    }

	    public byte[] RawBytes
	    {
		    get => rawBytes;
		    set => rawBytes = value;
	    }

	    /// <summary>
	    /// True only for an unsaved local file that has content.
	    /// </summary>
	    public bool UseRawBytes => ObjectID == 0 && rawBytes != null;

	    /// <summary>
	    /// &amp;&amp; binds tighter than ||. So this is true when no record was loaded and bytes
	    /// are present, or when the provider itself allows deletion.
	    /// </summary>
	    public override bool IsDeletable => advancedSecurable == null && rawBytes != null || Provider.IsDeletable();

	    public bool IsShareable => provider == FileCloudProvider.Alrivan;

	    public bool AutomaticallyDownloadFile { get; set; }
	    public string ExternalCachePath { get; set; }
	    public string CachedFileName { get; set; }
	    public Rectangle? ElementRectangle { get; set; }
    }
}
