/*
 * Backs the screen that converts a lead into a contact, organisation and opportunity, with an
 * optional follow-up task. LoadObject fetches task categories and the lead's details, pre-fills
 * names on Object and builds the picker lists. The setters and helper methods then edit Object as
 * the user fills the form, and Validate checks it. Save sends a pruned clone to the conversion API
 * and keeps the returned opportunity, which IConversionResult exposes. Change tracking compares a
 * stored hash of Object's serialized form with its current one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Reference;
using NorvoNo.SAL.Managers;
using Validator = NorvoNo.Validation.Validator;

namespace NorvoNo.ViewModels
{
	public class LeadConversionViewModel : BaseViewModel, ISaveableViewModel, IAssignableViewModel, IViewModelWithEntity<BL.LeadConversion>, IConversionResult
	{
		protected readonly IUserSettings userViewModel;
		protected readonly ISettingsRepository settings;
		protected readonly ICustomResources customResources;

		private const string Key_EmailAssignedUser = "EmailAssignedUser";

		/// <summary>
		/// Inserted at index 0 of CategoriesWithEmpty under key 0; SetTaskCategoryId maps 0 back to
		/// null, so picking it clears the category.
		/// </summary>
		private static readonly BL.TaskCategory emptyCategory = new BL.TaskCategory { CATEGORY_ID = 0, CATEGORY_NAME = "" };

		/// <summary>
		/// Baseline hash captured by ResetChangeTracking and included in the view model's JSON; it
		/// stays 0 until that call.
		/// </summary>
		[JsonProperty]
		private int objectHashCode = 0;

		/// <summary>
		/// Starts with an empty LeadConversion so Object is non-null before LoadObject fills it.
		/// </summary>
		public LeadConversionViewModel()
		{
			userViewModel = AlrivanServices.UserSettings;
			settings = AlrivanServices.Settings;
			customResources = AlrivanServices.CustomResources;
			Object = new BL.LeadConversion();
		}

		#region Properties

		/// <summary>
		/// Typed view of the explicit interface property; assigning a non-LeadConversion through
		/// the interface makes this getter throw InvalidCastException.
		/// </summary>
		public BL.LeadConversion Object
		{
			get => (BL.LeadConversion)((IViewModelWithEntity)this).Object;
			set => ((IViewModelWithEntity)this).Object = value;
		}

		object IViewModelWithEntity.Object { get; set; }

		void IViewModelWithEntity.MergeChanges()
		{
		}

		/// <summary>
		/// Returns false if categories fail or come back empty, or if details are null; Object may
		/// already be partly filled by then. Blocks synchronously on the category fetch.
		/// </summary>
		public bool LoadObject()
		{
			var categoriesResult = AlrivanServices.DataRing.GetAll<BL.TaskCategory>(false).GetAwaiter().GetResult();
			if (categoriesResult.Success && categoriesResult.Data.Any())
			{
				CategoriesWithEmpty = categoriesResult.Data.Select(x => new KeyValuePair<long, BL.TaskCategory>(x.CATEGORY_ID, x))?.OrderBy(x => x.Value.CATEGORY_NAME).ToList();
				CategoriesWithEmpty.Insert(0, new KeyValuePair<long, BL.TaskCategory>(0, emptyCategory));
			}
			else
			{
				return false;
			}

			var detail = Glider.API.GetDetails(AlrivanServices.UserSettings.ApiKey, new FullObjectType(ObjectType.Lead), ObjectID, true, true, false, false, false);
			if (detail == null)
			{
				return false;
			}

			// A stored id of 0 becomes the current user; null throws.
			SetResponsibleUser(Object.RESPONSIBLE_USER_ID);

			// Used for the opportunity name even when the user cannot create contacts and
			// CONTACT_NAME stays unset.
			var contactName = detail.HEADER_INFO?.FIELDS?.FirstOrDefault(x => x.FIELD_ID == "RECORD_NAME")?.STRING_VALUE;
			if (PermissionsManager.CanCreateContacts)
			{
				Object.CONTACT_NAME = contactName;
			}

			// Walks every section's render items, skipping null item and field lists; the first
			// ORGANISATION_NAME field wins.
			var organisationName = detail.DETAIL_TAB_INFO?.SECTIONS?
				.Where(x => x.RENDER_ITEMS != null)
				.SelectMany(x => x.RENDER_ITEMS)
				.Where(x => x.FIELDS != null)
				.SelectMany(x => x.FIELDS)
				.FirstOrDefault(x => x != null && x.FIELD_ID == "ORGANISATION_NAME")?.STRING_VALUE;

			if (organisationName != null)
			{
				// The localized template receives the organisation as {0} and the contact as {1};
				// with no organisation the contact name alone is used.
				Object.OPPORTUNITY_NAME = string.Format(ResourceName.LeadConversion_Default_opportunityName.ToLocalized(), organisationName, contactName);

				if (PermissionsManager.CanCreateOrganisations)
				{
					Object.ORGANISATION_NAME = organisationName;
				}
			}
			else
			{
				Object.OPPORTUNITY_NAME = contactName;
			}

			// Priorities run from highest key to lowest; an empty status pair at index 0 lets the
			// user pick no status.
			TaskPriority = customResources.TaskPriority.OrderByDescending(x => x.Key).ToList();
			TaskStatus = customResources.TaskStatus.ToList();
			TaskStatus.Insert(0, new KeyValuePair<string, string>(string.Empty, string.Empty));

			return true;
		}

		/// <summary>
		/// Works on a clone so that turning off the follow-up task blanks the fields only in what
		/// is sent, leaving the user's entries on Object if they re-enable it. RelatedObject must
		/// be set beforehand. Each created entity is tracked, and Opportunity is kept for
		/// ConversionResultEntity.
		/// </summary>
		public void Save()
		{
			var saveObject = Object.Clone();

			if (!AddFollowUpTask)
			{
				saveObject.TASK_CATEGORY_ID = default;
				saveObject.TASK_NAME = default;
				saveObject.TASK_DUE_DATE = default;
				saveObject.TASK_START_DATE = default;
				saveObject.REMINDER_DATE_UTC = default;
				saveObject.PERCENT_COMPLETE = default;
				saveObject.PRIORITY = default;
				saveObject.STATUS = default;
			}

			var conversionResult = Glider.API.ConvertLead(RelatedObject.ObjectId, saveObject);

			Track(conversionResult.CONTACT);
			Track(conversionResult.OPPORTUNITY);
			Track(conversionResult.ORGANISATION);
			Track(conversionResult.TASK);

			AlrivanServices.UserAnalytics.PostAction(UserAction.LeadConverted);

			Opportunity = conversionResult.OPPORTUNITY;

			AppRatingManager.OnLeadConversion();
		}

		/// <summary>
		/// The opportunity name is always checked and the task name only when a follow-up task is
		/// requested, both with a 255 limit; all errors are collected rather than stopping at the
		/// first.
		/// </summary>
		public IEnumerable<Validation.ValidationError> Validate()
		{
			var validationResult = new List<Validation.ValidationError>();

			var errors = Validator.Validate(Object.OPPORTUNITY_NAME, Validation.ValidationType.None, ResourceName.String_Opportunity_Name, true, 255);
			if (errors.Any())
			{
				validationResult.AddRange(errors);
			}

			if (AddFollowUpTask)
			{
				errors = Validator.Validate(Object.TASK_NAME, Validation.ValidationType.None, ResourceName.String_Task_Name, true, 255);
				if (errors.Any())
				{
					validationResult.AddRange(errors);
				}
			}

			return validationResult;
		}

		public RelatedObject RelatedObject { get; set; }

		/// <summary>
		/// Built anew on each read from ObjectID.
		/// </summary>
		public RelatedObject CurrentObject { get => new RelatedObject(ObjectType.Lead, ObjectID); }

		public void SetResponsibleUser(int? userId)
		{
			if (!userId.HasValue)
			{
				throw new NullReferenceException("userId cannot be null");
			}

			// Example: 0 becomes userViewModel.UserID; 42 stays 42.
			Object.RESPONSIBLE_USER_ID = userId.Value == 0 ? userViewModel.UserID : userId.Value;
		}

		public BL.User ResponsibleUser { get; protected set; }

		[JsonIgnore]
		public bool EmailAssignedUser
		{
			// Reading also copies the persisted preference (default false) into Object, so the
			// flag sent by Save reflects the setting only after this getter or the setter has run.
			get
			{
				Object.SEND_EMAIL_TO_RESPONSIBLE_USER = settings.GetAsBoolean(Key_EmailAssignedUser, false);
				return Object.SEND_EMAIL_TO_RESPONSIBLE_USER;
			}
			set
			{
				settings.Put(Key_EmailAssignedUser, value.ToString());
				Object.SEND_EMAIL_TO_RESPONSIBLE_USER = value;
			}
		}

		public bool AddFollowUpTask { get; set; } = true;

		public void SetTaskCategoryId(long categoryId)
		{
			Object.TASK_CATEGORY_ID = categoryId == 0 ? default(long?) : categoryId;
		}

		/// <summary>
		/// Clamps to 0–100: "150" gives 100, "-5" gives 0, and "abc", "" or a number outside
		/// short's range gives null.
		/// </summary>
		public void SetTaskPercentComplete(string value)
		{
			short percent;
			if (short.TryParse(value, out percent))
			{
				if (percent < 0)
				{
					Object.PERCENT_COMPLETE = 0;
				}
				else if (percent > 100)
				{
					Object.PERCENT_COMPLETE = 100;
				}
				else
				{
					Object.PERCENT_COMPLETE = percent;
				}
			}
			else
			{
				Object.PERCENT_COMPLETE = default(short?);
			}
		}

		/// <summary>
		/// Fills in priority 2 only when none is set, keeping any earlier choice.
		/// </summary>
		public void SetDefaultTaskValues()
		{
			if (!Object.PRIORITY.HasValue)
			{
				Object.PRIORITY = 2;
			}
		}

		[JsonIgnore]
		public List<KeyValuePair<long, BL.TaskCategory>> CategoriesWithEmpty { get; private set; }

		[JsonIgnore]
		public List<KeyValuePair<short, string>> TaskPriority { get; private set; }

		[JsonIgnore]
		public List<KeyValuePair<string, string>> TaskStatus { get; private set; }

		public string DueDate
		{
			get
			{
				if (Object != null && Object.TASK_DUE_DATE != null)
				{
					return Object.TASK_DUE_DATE.Value.ToFormatDate();
				}

				return "";
			}
			// An empty string clears the date; unparseable text, parsed with the current culture,
			// is reported as a warning and also clears it.
			set
			{
				if (Object != null)
				{
					if (value != "")
					{
						try
						{
							Object.TASK_DUE_DATE = DateTime.Parse(value);
						}
						catch (Exception exception)
						{
							AlrivanServices.CrashReporter.ReportWarning(exception);
							Object.TASK_DUE_DATE = null;
						}
					}
					else
					{
						Object.TASK_DUE_DATE = null;
					}
				}
			}
		}

		public string StartDate
		{
			get
			{
				try
				{
					if (Object != null && Object.TASK_START_DATE != null)
					{
						return Object.TASK_START_DATE.Value.ToFormatDate();
					}
				}
				catch (Exception exception)
				{
					AlrivanServices.CrashReporter.ReportWarning(exception);
				}

				return "";
			}
			// Unlike DueDate, a parse failure here clears the date without reporting; getter
			// formatting errors are reported and yield "".
			set
			{
				if (Object != null)
				{
					try
					{
						if (value != "")
						{
							Object.TASK_START_DATE = DateTime.Parse(value);
						}
						else
						{
							Object.TASK_START_DATE = null;
						}
					}
					catch (Exception)
					{
						Object.TASK_START_DATE = null;
					}
				}
			}
		}

		public string SaveMessage
		{
			// Branch order matters: the first match among contact, organisation and task
			// combinations wins, and with none of them null is returned. CONTACT_NAME and
			// ORGANISATION_NAME are only filled when permissions allowed, so those permissions
			// shape the message.
			get
			{
				var hasContact = !string.IsNullOrEmpty(Object.CONTACT_NAME);
				var hasOrganisation = !string.IsNullOrEmpty(Object.ORGANISATION_NAME);
				var hasFollowUpTask = AddFollowUpTask;

				ResourceName? resourceName = null;

				if (hasContact && hasOrganisation && hasFollowUpTask)
				{
					resourceName = ResourceName.LeadConversion_OnSuccessfulCreation_ContactOrganisationOpportunityAndFollowUpTaskCreated; //Contact, organisation, opportunity and follow up task created
				}
				else if (hasContact && hasOrganisation)
				{
					resourceName = ResourceName.LeadConversion_OnSuccessfulCreation_ContactOrganisationAndOpportunityCreated; //Contact, organisation and opportunity created
				}
				else if (hasContact && hasFollowUpTask)
				{
					resourceName = ResourceName.LeadConversion_OnSuccessfulCreation_ContactOpportunityAndFollowUpTaskCreated; //Contact, opportunity and follow up task created
				}
				else if (hasOrganisation && hasFollowUpTask)
				{
					resourceName = ResourceName.LeadConversion_OnSuccessfulCreation_OrganisationOpportunityAndFollowUpTaskCreated; //Organisation, opportunity and follow up task created
				}
				else if (hasOrganisation)
				{
					resourceName = ResourceName.LeadConversion_OnSuccessfulCreation_ContactAndOrganisationCreated; //Contact and organisation created
				}
				else if (hasFollowUpTask)
				{
					resourceName = ResourceName.LeadConversion_OnSuccessfulCreation_OpportunityAndFollowUpTaskCreated; //Opportunity and follow up task created
				}
				else if (hasContact)
				{
					resourceName = ResourceName.LeadConversion_OnSuccessfulCreation_ContactAndOpportunityCreated; //Contact and opportunity created
				}

				if (resourceName != null)
				{
					return resourceName.Value.ToLocalized();
				}

				return null;
			}
		}

		/// <summary>
		/// Null until Save has run.
		/// </summary>
		IBusinessEntity IConversionResult.ConversionResultEntity { get => Opportunity; }

		public BL.Opportunity Opportunity { get; set; }
		#endregion

		#region (I)ChangeTrackable

		/// <summary>
		/// Before ResetChangeTracking the baseline is 0, so this is almost certainly true.
		/// </summary>
		[JsonIgnore]
		public bool IsModified { get { return objectHashCode != this.GetHashCode(); } }

		public void ResetChangeTracking()
		{
			objectHashCode = GetHashCode();
		}

		/// <summary>
		/// Hash follows Object's serialized content, so any field change on Object alters it.
		/// </summary>
		public override int GetHashCode()
		{
			return Object.SerializeForChangeTracking().GetHashCodeFromSerializedObject();
		}

		#endregion
	}
}
