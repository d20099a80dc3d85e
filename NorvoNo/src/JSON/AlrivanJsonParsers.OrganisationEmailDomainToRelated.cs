/*
 * Reads JSON objects into organisation, pipeline, project, push-notification, referral and
 * related-record models, with one switch from property name to property per type. Each type has a
 * field reader that assigns the property for a known name and returns false for any other name.
 * Single and list entry points pass that reader to ReadAllFields or ReadList from the base class.
 * Some types also get a static InitializeApiResponse pass, run only after the whole object is
 * read, which walks into nested parts and, for projects, fills values the nested JSON lacks.
 * Project and Related reach each other, so nesting can recurse.
 */
using System.Collections.Generic;

using NorvoNo.BL;

namespace NorvoNo.JSON
{
	public partial class AlrivanJsonParsers : JsonParserBase
	{
		/// <summary>
		/// Maps one JSON property name onto an OrganisationEmailDomain: true means the name matched
		/// and its value was read, false means any other name, leaving that property to whatever
		/// ReadAllFields or ReadList does with a false result.
		/// </summary>
		private bool ReadFieldOfOrganisationEmailDomain(string field, OrganisationEmailDomain x)
		{
			switch (field)
			{
				case "EMAIL_DOMAIN_ID":
					x.EMAIL_DOMAIN_ID = ReadValueLong();
					// The key is copied into the shared ID as well, so a domain read with
					// EMAIL_DOMAIN_ID 42 ends with ID 42; if the key field is absent, ID is never
					// set here.
					x.ID = x.EMAIL_DOMAIN_ID;
					return true;
				case "EMAIL_DOMAIN":
					x.EMAIL_DOMAIN = ReadValueText();
					return true;
			}

			return false;
		}

		/// <summary>
		/// Builds a fresh domain and lets ReadAllFields feed it each property of the current object
		/// through the field reader; properties the JSON omits keep whatever the model's
		/// constructor gave them.
		/// </summary>
		public OrganisationEmailDomain ReadSingleOrganisationEmailDomain()
		{
			var x = new OrganisationEmailDomain();
			ReadAllFields(x, ReadFieldOfOrganisationEmailDomain);
			return x;
		}

		/// <summary>
		/// Applies the same field reader to each element of a JSON array; no post-pass follows,
		/// since the domain has no nested parts.
		/// </summary>
		public List<OrganisationEmailDomain> ReadListOfOrganisationEmailDomain()
		{
			return ReadList<OrganisationEmailDomain>(ReadFieldOfOrganisationEmailDomain);
		}

		/// <summary>
		/// FIRST_ORGANISATION_ID, SECOND_ORGANISATION_ID and RELATIONSHIP_ID are read with the
		/// non-nullable long reader; only ORG_LINK_ID is mirrored into ID.
		/// </summary>
		private bool ReadFieldOfOrganisationLink(string field, OrganisationLink x)
		{
			switch (field)
			{
				case "ORG_LINK_ID":
					x.ORG_LINK_ID = ReadValueLong();
					x.ID = x.ORG_LINK_ID;
					return true;
				case "FIRST_ORGANISATION_ID":
					x.FIRST_ORGANISATION_ID = ReadValueLong();
					return true;
				case "SECOND_ORGANISATION_ID":
					x.SECOND_ORGANISATION_ID = ReadValueLong();
					return true;
				case "RELATIONSHIP_ID":
					x.RELATIONSHIP_ID = ReadValueLong();
					return true;
				case "DETAILS":
					x.DETAILS = ReadValueText();
					return true;
			}

			return false;
		}

		public OrganisationLink ReadSingleOrganisationLink()
		{
			var x = new OrganisationLink();
			ReadAllFields(x, ReadFieldOfOrganisationLink);
			return x;
		}

		public List<OrganisationLink> ReadListOfOrganisationLink()
		{
			return ReadList<OrganisationLink>(ReadFieldOfOrganisationLink);
		}

		/// <summary>
		/// Only TAG_NAME is read; an organisation tag carries no owner id and, unlike ProjectTag,
		/// no later pass fills one in.
		/// </summary>
		private bool ReadFieldOfOrganisationTag(string field, OrganisationTag x)
		{
			switch (field)
			{
				case "TAG_NAME":
					x.TAG_NAME = ReadValueText();
					return true;
			}

			return false;
		}

		public OrganisationTag ReadSingleOrganisationTag()
		{
			var x = new OrganisationTag();
			ReadAllFields(x, ReadFieldOfOrganisationTag);
			return x;
		}

		public List<OrganisationTag> ReadListOfOrganisationTag()
		{
			return ReadList<OrganisationTag>(ReadFieldOfOrganisationTag);
		}

		private bool ReadFieldOfPermissions(string field, Permissions x)
		{
			switch (field)
			{
				case "USER_PERMISSIONS":
					// The nested user permissions are parsed by handing ReadSingleUserPermissions
					// to ReadValueObject rather than calling it directly.
					x.USER_PERMISSIONS = ReadValueObject(ReadSingleUserPermissions);
					return true;
				case "RECORD_PERMISSIONS_ENABLED":
					x.RECORD_PERMISSIONS_ENABLED = ReadValueBoolean();
					return true;
			}

			return false;
		}

		public Permissions ReadSinglePermissions()
		{
			var x = new Permissions();
			ReadAllFields(x, ReadFieldOfPermissions);
			// The post-pass runs only after ReadAllFields has finished, so it sees the nested
			// permissions whatever order the JSON lists its properties in.
			InitializeApiResponse(x);
			return x;
		}

		public List<Permissions> ReadListOfPermissions()
		{
			// ReadList's result is returned as is, null included; the pass runs only over a
			// non-null list, once per element.
			var result = ReadList<Permissions>(ReadFieldOfPermissions);
			if (result != null)
			{
				foreach (var item in result)
				{
					InitializeApiResponse(item);
				}
			}

			return result;
		}

		/// <summary>
		/// Hands the nested user permissions to their own InitializeApiResponse overload, and does
		/// nothing when they are absent.
		/// </summary>
		private static void InitializeApiResponse(Permissions x)
		{
			if (x.USER_PERMISSIONS != null)
			{
				InitializeApiResponse(x.USER_PERMISSIONS);
			}
		}

		private bool ReadFieldOfPipeline(string field, Pipeline x)
		{
			switch (field)
			{
				case "PIPELINE_ID":
					x.PIPELINE_ID = ReadValueLong();
					x.ID = x.PIPELINE_ID;
					return true;
				case "PIPELINE_NAME":
					x.PIPELINE_NAME = ReadValueText();
					return true;
				case "FOR_OPPORTUNITIES":
					x.FOR_OPPORTUNITIES = ReadValueBoolean();
					return true;
				case "FOR_PROJECTS":
					x.FOR_PROJECTS = ReadValueBoolean();
					return true;
				case "OWNER_USER_ID":
					// OWNER_USER_ID is read as an int while the pipeline's own key is a long;
					// changing either reader means checking the model property's type.
					x.OWNER_USER_ID = ReadValueInt();
					return true;
			}

			return false;
		}

		public Pipeline ReadSinglePipeline()
		{
			var x = new Pipeline();
			ReadAllFields(x, ReadFieldOfPipeline);
			return x;
		}

		public List<Pipeline> ReadListOfPipeline()
		{
			return ReadList<Pipeline>(ReadFieldOfPipeline);
		}

		private bool ReadFieldOfPipelineStage(string field, PipelineStage x)
		{
			switch (field)
			{
				case "PIPELINE_ID":
					x.PIPELINE_ID = ReadValueLong();
					return true;
				case "STAGE_ID":
					x.STAGE_ID = ReadValueLong();
					// STAGE_ID, not PIPELINE_ID, is the stage's key and the one mirrored into ID;
					// PIPELINE_ID only points at the owning pipeline.
					x.ID = x.STAGE_ID;
					return true;
				case "STAGE_NAME":
					x.STAGE_NAME = ReadValueText();
					return true;
				case "STAGE_ORDER":
					x.STAGE_ORDER = ReadValueInt();
					return true;
				case "ACTIVITYSET_ID":
					// The nullable reader is used so a stage can carry no activity set.
					x.ACTIVITYSET_ID = ReadValueLongNullable();
					return true;
				case "OWNER_USER_ID":
					x.OWNER_USER_ID = ReadValueInt();
					return true;
			}

			return false;
		}

		public PipelineStage ReadSinglePipelineStage()
		{
			var x = new PipelineStage();
			ReadAllFields(x, ReadFieldOfPipelineStage);
			return x;
		}

		public List<PipelineStage> ReadListOfPipelineStage()
		{
			return ReadList<PipelineStage>(ReadFieldOfPipelineStage);
		}

		/// <summary>
		/// Covers scalar columns, nullable ids and dates, nested lists of custom fields, tags and
		/// links, and nested objects for related records and screen layouts, each read through the
		/// reader matching its JSON shape.
		/// </summary>
		private bool ReadFieldOfProject(string field, Project x)
		{
			switch (field)
			{
				case "PROJECT_ID":
					x.PROJECT_ID = ReadValueLong();
					x.ID = x.PROJECT_ID;
					return true;
				case "PROJECT_NAME":
					x.PROJECT_NAME = ReadValueText();
					return true;
				case "STATUS":
					x.STATUS = ReadValueText();
					return true;
				case "PROJECT_DETAILS":
					x.PROJECT_DETAILS = ReadValueText();
					return true;
				case "OPPORTUNITY_ID":
					x.OPPORTUNITY_ID = ReadValueLongNullable();
					return true;
				case "STARTED_DATE":
					x.STARTED_DATE = ReadValueDateNullable();
					return true;
				case "COMPLETED_DATE":
					x.COMPLETED_DATE = ReadValueDateNullable();
					return true;
				case "IMAGE_URL":
					x.IMAGE_URL = ReadValueText();
					return true;
				case "RESPONSIBLE_USER_ID":
					x.RESPONSIBLE_USER_ID = ReadValueIntNullable();
					return true;
				case "OWNER_USER_ID":
					x.OWNER_USER_ID = ReadValueInt();
					return true;
				case "DATE_CREATED_UTC":
					x.DATE_CREATED_UTC = ReadValueDate();
					return true;
				case "DATE_UPDATED_UTC":
					x.DATE_UPDATED_UTC = ReadValueDate();
					return true;
				case "CATEGORY_ID":
					x.CATEGORY_ID = ReadValueLongNullable();
					return true;
				case "PIPELINE_ID":
					x.PIPELINE_ID = ReadValueLongNullable();
					return true;
				case "STAGE_ID":
					x.STAGE_ID = ReadValueLongNullable();
					return true;
				case "CUSTOMFIELDS":
					x.CUSTOMFIELDS = ReadListOfField();
					return true;
				case "TAGS":
					// ReadListOfProjectTag fills only TAG_NAME; each tag's PROJECT_ID is set later
					// by the Project post-pass.
					x.TAGS = ReadListOfProjectTag();
					return true;
				case "LINKS":
					x.LINKS = ReadListOfLink();
					return true;
				case "VISIBLE_TO":
					x.VISIBLE_TO = ReadValueText();
					return true;
				case "VISIBLE_TEAM_ID":
					x.VISIBLE_TEAM_ID = ReadValueLongNullable();
					return true;
				case "VISIBLE_USER_IDS":
					x.VISIBLE_USER_IDS = ReadValueText();
					return true;
				case "RELATED":
					// RELATED can hold further projects, so reading one project can recurse
					// through ReadSingleRelated and back into ReadListOfProject.
					x.RELATED = ReadValueObject(ReadSingleRelated);
					return true;
				case "CAN_EDIT":
					x.CAN_EDIT = ReadValueBoolean();
					return true;
				case "CAN_DELETE":
					x.CAN_DELETE = ReadValueBoolean();
					return true;
				case "FOLLOW_ID":
					x.FOLLOW_ID = ReadValueLongNullable();
					return true;
				case "LAST_ACTIVITY_DATE_UTC":
					x.LAST_ACTIVITY_DATE_UTC = ReadValueDateNullable();
					return true;
				case "NEXT_ACTIVITY_DATE_UTC":
					x.NEXT_ACTIVITY_DATE_UTC = ReadValueDateNullable();
					return true;
				case "CUSTOMFIELDS_METADATA":
					x.CUSTOMFIELDS_METADATA = ReadListOfLookupEntityFieldDefinition();
					return true;
				case "EDIT_LAYOUT":
					x.EDIT_LAYOUT = ReadValueObject(ReadSingleScreenLayoutMetadata);
					return true;
				case "DETAIL_LAYOUT":
					x.DETAIL_LAYOUT = ReadValueObject(ReadSingleScreenLayoutMetadata);
					return true;
				case "LINK_EMAIL_ADDRESS":
					x.LINK_EMAIL_ADDRESS = ReadValueText();
					return true;
			}

			return false;
		}

		public Project ReadSingleProject()
		{
			var x = new Project();
			ReadAllFields(x, ReadFieldOfProject);
			// ReadAllFields must finish before this pass: tags are tied to the project id only
			// once the whole object, in whatever order its properties came, has been read.
			InitializeApiResponse(x);
			return x;
		}

		public List<Project> ReadListOfProject()
		{
			var result = ReadList<Project>(ReadFieldOfProject);
			if (result != null)
			{
				foreach (var item in result)
				{
					InitializeApiResponse(item);
				}
			}

			return result;
		}

		/// <summary>
		/// Fills in what the nested JSON does not carry, then runs the nested objects' own passes.
		/// Example: PROJECT_ID 7 with TAGS holding two tags named A and B leaves both tags with
		/// PROJECT_ID 7, even if TAGS appeared before PROJECT_ID in the JSON.
		/// </summary>
		private static void InitializeApiResponse(Project x)
		{
			if (x.TAGS != null)
			{
				foreach (var itemOfTAGS in x.TAGS)
				{
					itemOfTAGS.PROJECT_ID = x.PROJECT_ID;
				}
			}

			if (x.RELATED != null)
			{
				InitializeApiResponse(x.RELATED);
			}

			if (x.CUSTOMFIELDS_METADATA != null)
			{
				// Each custom-field definition and each layout goes through its own overload;
				// absent parts are skipped.
				foreach (var itemOfCUSTOMFIELDS_METADATA in x.CUSTOMFIELDS_METADATA)
				{
					InitializeApiResponse(itemOfCUSTOMFIELDS_METADATA);
				}
			}

			if (x.EDIT_LAYOUT != null)
			{
				InitializeApiResponse(x.EDIT_LAYOUT);
			}

			if (x.DETAIL_LAYOUT != null)
			{
				InitializeApiResponse(x.DETAIL_LAYOUT);
			}

			// The project's own InitializeApiResponse runs last, after every nested part present
			// has had its pass.
			x.InitializeApiResponse();
		}

		private bool ReadFieldOfProjectCategory(string field, ProjectCategory x)
		{
			switch (field)
			{
				case "CATEGORY_ID":
					x.CATEGORY_ID = ReadValueLong();
					// CATEGORY_ID is mirrored into ID; BACKGROUND_COLOR is stored as the text
					// read.
					x.ID = x.CATEGORY_ID;
					return true;
				case "CATEGORY_NAME":
					x.CATEGORY_NAME = ReadValueText();
					return true;
				case "ACTIVE":
					x.ACTIVE = ReadValueBoolean();
					return true;
				case "BACKGROUND_COLOR":
					x.BACKGROUND_COLOR = ReadValueText();
					return true;
			}

			return false;
		}

		public ProjectCategory ReadSingleProjectCategory()
		{
			var x = new ProjectCategory();
			ReadAllFields(x, ReadFieldOfProjectCategory);
			return x;
		}

		public List<ProjectCategory> ReadListOfProjectCategory()
		{
			return ReadList<ProjectCategory>(ReadFieldOfProjectCategory);
		}

		private bool ReadFieldOfProjectTag(string field, ProjectTag x)
		{
			switch (field)
			{
				case "TAG_NAME":
					x.TAG_NAME = ReadValueText();
					return true;
			}

			return false;
		}

		/// <summary>
		/// Read on its own through this method or the list reader, a project tag gets no PROJECT_ID
		/// from this parser; only the Project post-pass supplies it.
		/// </summary>
		public ProjectTag ReadSingleProjectTag()
		{
			var x = new ProjectTag();
			ReadAllFields(x, ReadFieldOfProjectTag);
			return x;
		}

		public List<ProjectTag> ReadListOfProjectTag()
		{
			return ReadList<ProjectTag>(ReadFieldOfProjectTag);
		}

		private bool ReadFieldOfProjectWithBulkObject(string field, ProjectWithBulkObject x)
		{
			switch (field)
			{
				case "PROJECT":
					// The wrapped project is read through ReadSingleProject, so it arrives with
					// the project pass already run when ReadValueObject calls that reader.
					x.PROJECT = ReadValueObject(ReadSingleProject);
					return true;
				case "BULK_OBJECT":
					x.BULK_OBJECT = ReadValueObject(ReadSingleBulkObject);
					return true;
			}

			return false;
		}

		public ProjectWithBulkObject ReadSingleProjectWithBulkObject()
		{
			var x = new ProjectWithBulkObject();
			ReadAllFields(x, ReadFieldOfProjectWithBulkObject);
			InitializeApiResponse(x);
			return x;
		}

		public List<ProjectWithBulkObject> ReadListOfProjectWithBulkObject()
		{
			var result = ReadList<ProjectWithBulkObject>(ReadFieldOfProjectWithBulkObject);
			if (result != null)
			{
				foreach (var item in result)
				{
					InitializeApiResponse(item);
				}
			}

			return result;
		}

		/// <summary>
		/// Runs the project pass on the wrapped project and the bulk object's overload on
		/// BULK_OBJECT. Since ReadSingleProject already ran the project pass, it runs again here;
		/// any step added to the Project pass has to give the same result when repeated.
		/// </summary>
		private static void InitializeApiResponse(ProjectWithBulkObject x)
		{
			if (x.PROJECT != null)
			{
				InitializeApiResponse(x.PROJECT);
			}

			if (x.BULK_OBJECT != null)
			{
				InitializeApiResponse(x.BULK_OBJECT);
			}
		}

		/// <summary>
		/// Device-level switches, each read as a boolean.
		/// </summary>
		private bool ReadFieldOfPushNotificationDeviceSettings(string field, PushNotificationDeviceSettings x)
		{
			switch (field)
			{
				case "VIBRATE":
					x.VIBRATE = ReadValueBoolean();
					return true;
				case "PLAY_SOUND":
					x.PLAY_SOUND = ReadValueBoolean();
					return true;
			}

			return false;
		}

		public PushNotificationDeviceSettings ReadSinglePushNotificationDeviceSettings()
		{
			var x = new PushNotificationDeviceSettings();
			ReadAllFields(x, ReadFieldOfPushNotificationDeviceSettings);
			return x;
		}

		public List<PushNotificationDeviceSettings> ReadListOfPushNotificationDeviceSettings()
		{
			return ReadList<PushNotificationDeviceSettings>(ReadFieldOfPushNotificationDeviceSettings);
		}

		/// <summary>
		/// One boolean per notification kind; absent names keep the model's defaults.
		/// </summary>
		private bool ReadFieldOfPushNotificationEnabledFlags(string field, PushNotificationEnabledFlags x)
		{
			switch (field)
			{
				case "TASK_REMINDER":
					x.TASK_REMINDER = ReadValueBoolean();
					return true;
				case "TASK_ASSIGNMENT":
					x.TASK_ASSIGNMENT = ReadValueBoolean();
					return true;
				case "LEAD_ASSIGNMENT":
					x.LEAD_ASSIGNMENT = ReadValueBoolean();
					return true;
				case "PROJECT_ASSIGNMENT":
					x.PROJECT_ASSIGNMENT = ReadValueBoolean();
					return true;
				case "OPPORTUNITY_ASSIGNMENT":
					x.OPPORTUNITY_ASSIGNMENT = ReadValueBoolean();
					return true;
				case "RECORD_UPDATED":
					x.RECORD_UPDATED = ReadValueBoolean();
					return true;
				case "LINK_ADDED":
					x.LINK_ADDED = ReadValueBoolean();
					return true;
				case "ITEM_ADDED_TO_QUEUE":
					x.ITEM_ADDED_TO_QUEUE = ReadValueBoolean();
					return true;
			}

			return false;
		}

		public PushNotificationEnabledFlags ReadSinglePushNotificationEnabledFlags()
		{
			var x = new PushNotificationEnabledFlags();
			ReadAllFields(x, ReadFieldOfPushNotificationEnabledFlags);
			return x;
		}

		public List<PushNotificationEnabledFlags> ReadListOfPushNotificationEnabledFlags()
		{
			return ReadList<PushNotificationEnabledFlags>(ReadFieldOfPushNotificationEnabledFlags);
		}

		private bool ReadFieldOfPushNotificationSettings(string field, PushNotificationSettings x)
		{
			switch (field)
			{
				case "ENABLED":
					x.ENABLED = ReadValueBoolean();
					return true;
				case "ENABLED_FLAGS":
					// ENABLED_FLAGS and AUTO_FOLLOW_SETTINGS are nested objects, each read through
					// its own single reader.
					x.ENABLED_FLAGS = ReadValueObject(ReadSinglePushNotificationEnabledFlags);
					return true;
				case "AUTO_FOLLOW_SETTINGS":
					x.AUTO_FOLLOW_SETTINGS = ReadValueObject(ReadSingleAutoFollowSettings);
					return true;
			}

			return false;
		}

		public PushNotificationSettings ReadSinglePushNotificationSettings()
		{
			var x = new PushNotificationSettings();
			ReadAllFields(x, ReadFieldOfPushNotificationSettings);
			InitializeApiResponse(x);
			return x;
		}

		public List<PushNotificationSettings> ReadListOfPushNotificationSettings()
		{
			var result = ReadList<PushNotificationSettings>(ReadFieldOfPushNotificationSettings);
			if (result != null)
			{
				foreach (var item in result)
				{
					InitializeApiResponse(item);
				}
			}

			return result;
		}

		/// <summary>
		/// Leaves the settings as read: neither nested part is passed on to a further pass.
		/// </summary>
		private static void InitializeApiResponse(PushNotificationSettings x)
		{
		}

		private bool ReadFieldOfPushRegistration(string field, PushRegistration x)
		{
			switch (field)
			{
				case "REGISTRATION_ID":
					// REGISTRATION_ID is read but not copied into ID.
					x.REGISTRATION_ID = ReadValueLong();
					return true;
				case "DEVICE_TOKEN":
					x.DEVICE_TOKEN = ReadValueText();
					return true;
				case "SETTINGS":
					x.SETTINGS = ReadValueObject(ReadSinglePushNotificationDeviceSettings);
					return true;
				case "PUSH_NOTIFICATION_SETTINGS":
					x.PUSH_NOTIFICATION_SETTINGS = ReadValueObject(ReadSinglePushNotificationSettings);
					return true;
			}

			return false;
		}

		public PushRegistration ReadSinglePushRegistration()
		{
			var x = new PushRegistration();
			ReadAllFields(x, ReadFieldOfPushRegistration);
			InitializeApiResponse(x);
			return x;
		}

		public List<PushRegistration> ReadListOfPushRegistration()
		{
			var result = ReadList<PushRegistration>(ReadFieldOfPushRegistration);
			if (result != null)
			{
				foreach (var item in result)
				{
					InitializeApiResponse(item);
				}
			}

			return result;
		}

		/// <summary>
		/// Only the push notification settings are passed on; the device SETTINGS object is left as
		/// read.
		/// </summary>
		private static void InitializeApiResponse(PushRegistration x)
		{
			if (x.PUSH_NOTIFICATION_SETTINGS != null)
			{
				InitializeApiResponse(x.PUSH_NOTIFICATION_SETTINGS);
			}
		}

		/// <summary>
		/// Per-type switches, each read as a boolean, with no nested parts and no post-pass.
		/// </summary>
		private bool ReadFieldOfPushRegistrationNotificationTypeSettings(string field, PushRegistrationNotificationTypeSettings x)
		{
			switch (field)
			{
				case "ENABLED":
					x.ENABLED = ReadValueBoolean();
					return true;
				case "VIBRATE":
					x.VIBRATE = ReadValueBoolean();
					return true;
				case "PLAY_SOUND":
					x.PLAY_SOUND = ReadValueBoolean();
					return true;
			}

			return false;
		}

		public PushRegistrationNotificationTypeSettings ReadSinglePushRegistrationNotificationTypeSettings()
		{
			var x = new PushRegistrationNotificationTypeSettings();
			ReadAllFields(x, ReadFieldOfPushRegistrationNotificationTypeSettings);
			return x;
		}

		public List<PushRegistrationNotificationTypeSettings> ReadListOfPushRegistrationNotificationTypeSettings()
		{
			return ReadList<PushRegistrationNotificationTypeSettings>(ReadFieldOfPushRegistrationNotificationTypeSettings);
		}

		/// <summary>
		/// The three amounts are read with ReadValueDecimal and CODE and URL as text; nothing is
		/// derived afterwards, so no post-pass exists.
		/// </summary>
		private bool ReadFieldOfReferral(string field, Referral x)
		{
			switch (field)
			{
				case "CODE":
					x.CODE = ReadValueText();
					return true;
				case "DISCOUNT_AMOUNT":
					x.DISCOUNT_AMOUNT = ReadValueDecimal();
					return true;
				case "CREDIT_THRESHOLD":
					x.CREDIT_THRESHOLD = ReadValueDecimal();
					return true;
				case "CREDIT_AMOUNT":
					x.CREDIT_AMOUNT = ReadValueDecimal();
					return true;
				case "URL":
					x.URL = ReadValueText();
					return true;
			}

			return false;
		}

		public Referral ReadSingleReferral()
		{
			var x = new Referral();
			ReadAllFields(x, ReadFieldOfReferral);
			return x;
		}

		public List<Referral> ReadListOfReferral()
		{
			return ReadList<Referral>(ReadFieldOfReferral);
		}

		/// <summary>
		/// Collects the related-record lists of an item, each through its type's list reader. Lists
		/// such as PROJECTS already run that type's post-pass inside ReadListOfProject; the Related
		/// overload itself is called by the parent's pass, as the Project pass does.
		/// </summary>
		private bool ReadFieldOfRelated(string field, Related x)
		{
			switch (field)
			{
				case "CONTACTS":
					x.CONTACTS = ReadListOfContact();
					return true;
				case "ORGANISATIONS":
					x.ORGANISATIONS = ReadListOfOrganisation();
					return true;
				case "OPPORTUNITIES":
					x.OPPORTUNITIES = ReadListOfOpportunity();
					return true;
				case "PROJECTS":
					x.PROJECTS = ReadListOfProject();
					return true;
				case "NOTES":
					x.NOTES = ReadListOfNote();
					return true;
				case "EVENTS":
					x.EVENTS = ReadListOfEvent();
					return true;
				case "EMAILS":
					x.EMAILS = ReadListOfEmail();
					return true;
				case "TASKS":
					x.TASKS = ReadListOfTask();
					return true;
				case "COMMENTS":
					x.COMMENTS = ReadListOfComment();
					return true;
				case "FILE_ATTACHMENTS":
					x.FILE_ATTACHMENTS = ReadListOfFileAttachment();
					return true;
				case "LEADS":
					x.LEADS = ReadListOfLead();
					return true;
				case "CLOUD_FILE_ATTACHMENTS":
					x.CLOUD_FILE_ATTACHMENTS = ReadListOfCloudFileAttachment();
					return true;
				case "GOOGLE_DRIVE_FILE_ATTACHMENTS":
					x.GOOGLE_DRIVE_FILE_ATTACHMENTS = ReadListOfGoogleDriveFileAttachment();
					return true;
				case "ENTITIES":
					x.ENTITIES = ReadListOfRelatedEntitySet();
					return true;
			}

			return false;
		}
	}
}
