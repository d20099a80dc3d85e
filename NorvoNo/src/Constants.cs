using System;
using System.Globalization;
using System.Security.Cryptography;
using NorvoNo.BL;
using NorvoNo.Reference;
using Xamarin.Forms;

namespace NorvoNo
{

	public static class Constants
	{
		/// <summary>
		/// The value used for the Accept and Content-Type request headers to indicate a JSON object.
		/// </summary>
		public const string ApplicationJson = "application/json";

		/// <summary>
		/// The value used for the Accept and Content-Type request headers to indicate a Proto Buf (Protocol
		/// Buffers) object.
		/// </summary>
		public const string ApplicationProtobuf = "application/x-protobuf";

		/// <summary>
		/// The value used for the Accept and Content-Type request headers to indicate general text.
		/// </summary>
		public const string TextPlain = "text/plain";

		/// <summary>
		/// The Web API Fetch By Id limit. If the number of records to be fetched exceeds this limit, the fetchByIds
		/// or fetchByIdsProtoBuf operations will fail.
		/// </summary>
		public const int API_FetchById_Limit = 200;

		/// <summary>
		/// The expected date format (in DateTime.Parse() format) of the Web API.
		/// </summary>
		public const string API_DateFormat = "yyyy-MM-dd HH:mm:ss";

		/// <summary>
		/// The timeout limit (in milliseconds) for API requests.
		/// </summary>
		public const int RequestTimeout = 120000;

		/// <summary>
		/// The timeout limit (in milliseconds) for API requests related to file attachments.
		/// </summary>
		public const int FileAttachmentTimeout = 180000;

		/// <summary>
		/// The timeout limit (in milliseconds) for the login request.
		/// </summary>
		public const int LoginRequestTimeout = 600000;

		/// <summary>
		/// This is the frequency to sync based on the "existsInServer" timestamp.
		/// </summary>
		public const int SyncIntervalMinutes = 5;

		/// <summary>
		/// The window (in minutes) after created date, to determine that a record was created by the
		/// current user.
		/// </summary>
		public const int RecentlyCreatedThresholdMinutes = 1;

		/// <summary>
		/// The timeout limit (in milliseconds) for large tasks with very slow connections
		/// </summary>
		public const int SlowNetworkTimeout = 180000;

		public const string TwitterBaseUrl = "https://twitter.com/";

		#region Alrivan Deeplinking

		public const string AlrivanDeepLinksUrlSchemeCrm = "alrivancrm";
		public const string AlrivanDeepLinksUrlPrefixCrm = "alrivancrm://";
		public const string AlrivanDeepLinksUrlCrm = AlrivanDeepLinksUrlPrefixCrm + "mobileapp.vendor.example";

		public const string AlrivanDeepLinksUrlSchemeService = "alrivanservice";
		public const string AlrivanDeepLinksUrlPrefixService = "alrivanservice://";
		public const string AlrivanDeepLinksUrlService =
			AlrivanDeepLinksUrlPrefixService + "mobileapp.vendor.example";

		#endregion


		/// <summary>1 kilobyte, in bytes.</summary>
		public const long KB = 1024L;

		/// <summary>1 megabyte, in bytes.</summary>
		public const long MB = 1048576L;

		/// <summary>The maximum allowable size, in bytes, of any image property.</summary>
		public const long MAX_IMAGE_FIELD_SIZE_BYTES = 5242880L;

		public const int PrefixCharacterLimit = 50;
		public const int NameCharacterLimit = 255; //Across the board this is the constraint for this field
		public const int DetailCharacterLimit = 255;
		public const int DescriptionCharacterLimit = 4000;
		public const int PostCodeCharacterLimit = 128;
		public const int ContactOccasionCharacterLimit = 255;
		public const int EntityRecordNameCharacterLimit = 255;
		public const int OrganizationOccasionCharacterLimit = 128;
		public const int CustomFieldStringCharacterLimit = 2000;

		public const int DefaultMaxGroupLength = 25;
		public const int MaxEmailGroupLength = 3;

		/// <summary>
		/// Scale factor for resized photos; PhotoResizeMinimumLongEdge sets a lower bound of 640
		/// pixels on the long edge.
		/// </summary>
		public static readonly float PhotoResizeFactor = 0.4f;

		public static readonly int PhotoResizeMinimumLongEdge = 640;

		/// <summary>
		/// JPEG quality on a 0–100 scale.
		/// </summary>
		public static readonly int JpegCompressionQuality = 65;

		public const string GoogleAccountsDomain = "accounts.google.com";

		public static readonly string AttachmentsDirectory = "Attachments";

		public static readonly string FilenameFriendlyDateFormat = "yyyyMMdd_HHmmss";

		#region Scanner

		/// <summary>
		/// The maximum number of bytes allotted for our implementation of the Sparkol BCR Business Card Scanner.
		/// 524288 bytes = 0.5 megabytes
		/// </summary>
		public const long BusinessCardScannerMaximumImageByteLength = 524288L;

		/// <summary>
		/// The minimum pixel width of an image that the Sparkol BCR Business Card Scanner can process.
		/// </summary>
		public const int BusinessCardScannerMinimumImageWidth = 320;

		/// <summary>
		/// The minimum pixel height of an image that the Sparkol BCR Business Card Scanner can process.
		/// </summary>
		public const int BusinessCardScannerMinimumImageHeight = 240;

		#endregion

		#region Permissions

		/// <summary>
		/// The textual representation of the Everyone permission
		/// </summary>
		public const string Permission_Everyone = "EVERYONE";

		/// <summary>
		/// The textual representation of the Owner permission
		/// </summary>
		public const string Permission_Owner = "OWNER";

		/// <summary>
		/// The textual representation of the Individuals permission
		/// </summary>
		public const string Permission_Individuals = "INDIVIDUALS";

		/// <summary>
		/// The textual representation of the Team permission
		/// </summary>
		public const string Permission_Team = "TEAM";

		#endregion

		#region Various Strings

		public const string SupportEmailAddress = "support@vendor.example";

		#endregion

		#region Account and Instance IDs

		public const int AlrivanTestInstanceId = 496602;

		#endregion

		#region Feedback

		public const string FeedbackTermsOfService = "https://www.vendor.example/terms-of-service";
		public const string FeedbackPrivacyPolicy = "https://www.vendor.example/privacy-policy";
		public const string FeedbackGDPR = "https://www.vendor.example/gdpr";

		#endregion

		#region Fonts

		public const string AlrivanFontName = "alrivan";

		#endregion

		#region Dates

		/// <summary>
		/// 1753-01-01 matches the earliest value of a SQL Server datetime column, so dates before
		/// it fall outside that range.
		/// </summary>
		public static DateTime MinDate => new DateTime(1753, 1, 1);

		public static DateTime MaxDate => new DateTime(9999, 12, 31);

		#endregion

		#region Projects

		public const string BidTypeDefault = "Fixed Bid";

		#endregion

		#region Tags

		public const string ImportedFromMobileTagName = "_imported_from_mobile_";

		#endregion

		#region Namespaces and Assemblies

		public const string AndroidNamespace = "AlrivanAndroidApp";

		public const string IosNamespace = "NorvoNo.iOS";

		public const string TestFixtureNamespace = "NorvoNo.UnitTest";

		#endregion

		/// <summary>
		/// The NumberStyles that we will support for parsing a floating-point string into a Double or Single.
		/// </summary>
		public const NumberStyles DefaultFloatParseNumberStyles = NumberStyles.AllowDecimalPoint |
		                                                          NumberStyles.AllowExponent |
		                                                          NumberStyles.AllowLeadingSign |
		                                                          NumberStyles.AllowLeadingWhite |
		                                                          NumberStyles.AllowThousands |
		                                                          NumberStyles.AllowTrailingWhite;

		public const string DefaultCopyToTeamOption = "unique";

		#region EditFieldIds

		public const string EditFieldId_Dates = "DATES";

		public const string EditFieldId_Tags = "TAGS";

		public const string EditFieldId_EmailDomains = "EMAILDOMAINS";

		public const string EditFieldId_ResponsibleUserId = "RESPONSIBLE_USER_ID";

		public const string EditFieldId_AssignedTeamId = "ASSIGNED_TEAM_ID";

		public const string EditFieldId_OwnerVisible = "OWNER_VISIBLE";

		public const string EditFieldId_CopyToTeam = "COPY_TO_TEAM";

		public const string EditFieldId_COPY_FILES_AND_NOTES = "COPY_FILES_AND_NOTES";

		public const string RenderId_CopyFilesAndNotes = "CopyFilesAndNotes";

		#endregion

		#region BulkEditFieldIds

		public const string BulkEditFieldId_CopyAddresses = "BulkEditFieldId_CopyAddresses";

		public const string BulkEditFieldId_CopyPhones = "BulkEditFieldId_CopyPhones";

		public const string BulkEditFieldId_TriggerWorkflow = "BulkEditFieldId_TriggerWorkflow";

		public const string BulkEditFieldId_SendNotificationToFollowing = "BulkEditFieldId_SendNotificationToFollowing";

		public const string BulkEditFieldId_AddTags = "BulkEditFieldId_AddTags";

		public const string BulkEditFieldId_RemoveTags = "BulkEditFieldId_RemoveTags";

		public const string BulkEditFieldId_AddLink = "BulkEditFieldId_AddLink";

		public const string BulkEditFieldId_EditFields = "BulkEditFieldId_EditFields";

		public const string BulkEditFieldId_ChangePermissions = "BulkEditFieldId_ChangePermissions";

		#endregion

		#region BulkApplyMacroEditFieldIds

		public const string BulkApplyMacro_Attachments = "Attachments";

		public const string BulkApplyMacro_CommentBody = "CommentBody";

		public const string BulkApplyMacro_IsPublicComment = "IsPublicComment";

		public const string BulkApplyMacro_MacroId = "MacroId";

		public const string BulkApplyMacro_StatusId = "StatusId";

		public const string BulkApplyMacro_Subject = "Subject";

		#endregion

		/// <summary>
		/// The record type ID for Pipelines and Pipeline Stages.
		/// </summary>
		public const string PipelineStageRecordType = "Pipeline.Stage";

		/// <summary>
		/// The record type ID for teams.
		/// </summary>
		public const string TeamRecordType = "Security.Team";

		/// <summary>
		/// HEX_COLOR is null here, so CustomAppColor yields null and the default theme applies for
		/// these built-in apps.
		/// </summary>
		public static readonly AppMetadata CrmAppMetadata = new AppMetadata
		{
			CUSTOM_APP_ID = null,
			HEX_COLOR = null,
			LABEL = ALRIVAN_CRM_LABEL,
			ICON = "crm"
		};

		public static readonly AppMetadata ServiceAppMetadata = new AppMetadata
		{
			CUSTOM_APP_ID = null,
			HEX_COLOR = null,
			LABEL = ALRIVAN_SERVICE_LABEL,
			ICON = "heart-half-outline"
		};

		public static string[] AlrivanDeeplinkDomains = new[]
		{
			"vendor.example",
			"vendordev01.example",
			"vendorqa01.example",
			"vendorstage01.example"
		};

		/// <summary>
		/// Referenced by the metadata initializers above; const values are compile-time, so
		/// declaration order does not matter.
		/// </summary>
		public const string ALRIVAN_SERVICE_LABEL = "Alrivan Service";
		public const string ALRIVAN_CRM_LABEL = "Alrivan CRM";

		public static Size ObjectIconSize = new Size ( 30, 30 );
		public static Size ObjectIconPadding = new Size ( 7, 7 );

		public const string RelatedEntityId = "RELATED_ENTITY_ID";
		public const string ConvertFromEntity = "CONVERT_FROM_ENTITY";
		public const string ChangeEntityOwner = "CHANGE_ENTITY_OWNER";

		public const string ABOUT_BLANK = "about:blank";

		public static readonly int DefaultTitleCardMaxVisibleRows = 3;
		public static readonly int CommentsTitleCardMaxVisibleRows = 10;

		public const string DASHBOARDS_PATH = "dashboards";
		public const string DASHBOARD_CARDS_PATH = "dashboardcards";
		public const string DASHBOARDS_VIEW_CARD_PATH = "viewcard";
		public const string DASHBOARDS_LOOKUP_CARD_PREFIX = "LOOKUPCARD";

		public const string REDIRECT_TO_CONTACT_SEGMENT = "redirecttocontact";
		public const string DETAILS_SEGMENT = "details";
		public const int DEFAULT_TAG_LENGTH = 32;
		public const int MAXIMUM_EMAIL_TAG_LENGTH = 255;
		public const int MAXIMUM_DATES_TO_REMEMBER = 4;

		/// <summary>
		/// Comma and space both split tags, so a tag entered with these separators cannot contain a
		/// space.
		/// </summary>
		public static char[] DEFAULT_TAG_SEPARATORS = new[] { ',', ' ' };

		/// <summary>
		/// nameof keeps the value equal to the member name, "SystemAuditLog".
		/// </summary>
		public const string SystemAuditLog = nameof ( SystemAuditLog );

		public const string ShortcutSearch = "search";
		public const string ShortcutNewTask = "newtask";
		public const string ShortcutNewContact = "newcontact";
		public const string ShortcutNewLead = "newlead";
		public const string ShortcutNewTicket = "newticket";

		/// <summary>
		/// Presumably seconds; no unit is given in the declaration.
		/// </summary>
		public const int AudioRecordingMaximumLength = 60;

		/******** Message Center Messages ********/

		public const string Messaging_ToggleListSelectionMode = "Messaging_ToggleListSelectionMode";
		public const string Messaging_ScreenChanged = "Messaging_ScreenChanged";
		public const string Messaging_ThemeChanged = "Messaging_ThemeChanged";
		public const string Messaging_AccountInfoChanged = "Messaging_AccountInfoChanged";

		public const string Messaging_RequestPerserveSearchQuery = "Messaging_RequestPerserveSearchQuery";

		/// <summary>
		/// A compile-time false makes any branch guarded by this dead code.
		/// </summary>
		public const bool PostUserAnalytics = false;

		/// <summary>
		/// A two-character delimiter, so single semicolons can appear inside a filter value.
		/// </summary>
		public const string FILTER_FIELD_VALUES_DELIMITER = ";;";

		public const string MultiselectValueDelimiter = ",";
	}
}
