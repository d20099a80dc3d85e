/*
 * Drives converting an opportunity into a project. LoadObject fills the owner picker with active
 * users and defaults the owner to the signed-in user. It also loads the state reasons for the won
 * state and prefills the project name from the opportunity's RECORD_NAME header field. Save copies
 * the chosen owner onto the conversion object, sends it for the opportunity in RelatedObject, and
 * keeps the returned project for IConversionResult. Change tracking compares a hash of the
 * serialized conversion object with the snapshot stored by ResetChangeTracking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Validation;
using Newtonsoft.Json;

namespace NorvoNo.ViewModels
{
	public class OpportunityConversionViewModel : BaseViewModel, ISaveableViewModel, IViewModelWithEntity<OpportunityConversion>, IConversionResult
	{
		/// <summary>
		/// Compared case-insensitively against FOR_OPPORTUNITY_STATE, so only reasons for the won
		/// state reach WonStateReasons.
		/// </summary>
		const string WonOpportunityState = "WON";
		/// <summary>
		/// Settings key under which the copy-items choice persists between conversions.
		/// </summary>
		const string Key_CopyItemsToProject = "ConvertOpportunity_CopyItemsToProject";

		public OpportunityConversionViewModel()
		{
			Object = new OpportunityConversion();
		}

		/// <summary>
		/// Typed view over the explicit IViewModelWithEntity.Object slot; getter and setter share
		/// that one backing value.
		/// </summary>
		public OpportunityConversion Object
		{
			get { return (OpportunityConversion) ((IViewModelWithEntity) this).Object; }
			set { ((IViewModelWithEntity) this).Object = value; }
		}

		object IViewModelWithEntity.Object { get; set; }

		void IViewModelWithEntity.MergeChanges()
		{
			// do nothing
		}

		public List<KeyValuePair<long, UserLite>> UsersOptions { get; set; }

		public List<KeyValuePair<long, string>> WonStateReasons { get; private set; }

		/// <summary>
		/// Runs three blocking calls in order and returns false at the first one that fails: users,
		/// won state reasons, then opportunity details. A false return can leave lists from earlier
		/// steps populated.
		/// </summary>
		public bool LoadObject()
		{
			var users = AlrivanServices.DataRing.GetAll<UserLite>(false).GetAwaiter().GetResult();
			if (users.Success)
			{
				var activeUsers = users.Data.ToActiveUsers();
				UsersOptions = activeUsers.Select(x => new KeyValuePair<long, UserLite>(x.USER_ID, x)).ToList();

				// Defaults the project owner to the signed-in user; the picker can overwrite
				// ProjectOwnerId later.
				ProjectOwnerId = AlrivanServices.UserSettings.UserID;
			}
			else
			{
				return false;
			}

			var results = AlrivanServices.DataRing.GetAll<OpportunityStateReason>(false).GetAwaiter().GetResult();
			// An empty reason list counts as a failure, not as zero reasons.
			if (results.Success && results.Data.Any())
			{
				var serverWonStateReason = results.Data
					.Where(x => string.Equals(x.FOR_OPPORTUNITY_STATE, WonOpportunityState, StringComparison.OrdinalIgnoreCase))
					.Select(x => new KeyValuePair<long, string>(x.STATE_REASON_ID, x.STATE_REASON))
					.OrderBy(x => x.Value)
					.ToList();

				WonStateReasons = serverWonStateReason;
			}
			else
			{
				return false;
			}

			var detail = API.GetDetails(AlrivanServices.UserSettings.ApiKey, new FullObjectType(Reference.ObjectType.Opportunity), ObjectID, withHeader: true);
			if (detail == null) return false;

			// A missing header, field list or RECORD_NAME field leaves PROJECT_NAME null, and
			// loading still returns true.
			Object.PROJECT_NAME = detail.HEADER_INFO?.FIELDS?.FirstOrDefault(x => x.FIELD_ID == "RECORD_NAME") ?.STRING_VALUE;

			return true;
		}

		public void Save()
		{
			// The owner travels as a nullable int, so the long id is narrowed here; without
			// LoadObject or a selection it stays 0.
			Object.PROJECT_OWNER = (int?)ProjectOwnerId;
			// Converts the opportunity identified by RelatedObject, not by ObjectID, so
			// RelatedObject must be set before Save.
			var conversionResult = API.ConvertOpportunity(RelatedObject.ObjectId, Object);
			Track(conversionResult.PROJECT);
			AlrivanServices.UserAnalytics.PostAction(UserAction.ConvertOpportunity);
			// Stored so IConversionResult.ConversionResultEntity exposes the new project.
			Project = conversionResult.PROJECT;

			AppRatingManager.OnOpportunityConversion();
		}

		public IEnumerable<ValidationError> Validate()
		{
			var result = new List<ValidationError>();
			var nameErrors = Validator.Validate(Object.PROJECT_NAME, ValidationType.None, ResourceName.Req_Name, true);
			if (nameErrors.Any())
				result.AddRange(nameErrors);

			return result;
		}

		public RelatedObject RelatedObject { get; set; }

		public RelatedObject CurrentObject => new RelatedObject(Reference.ObjectType.Opportunity, ObjectID);

		[JsonIgnore]
		public bool CopyItemsToProject
		{
			// Each read reloads the saved choice (true when none is stored) and writes it into the
			// conversion object, so Object.COPY_ITEMS_TO_PROJECT follows the setting whenever the
			// getter runs.
			get
			{
				Object.COPY_ITEMS_TO_PROJECT = AlrivanServices.Settings.GetAsBoolean(Key_CopyItemsToProject, defaultValue: true);
				return Object.COPY_ITEMS_TO_PROJECT;
			}
			set
			{
				// Stored as the bool's string form, for example "False", which GetAsBoolean reads
				// back.
				AlrivanServices.Settings.Put(Key_CopyItemsToProject, value.ToString());
				Object.COPY_ITEMS_TO_PROJECT = value;
			}
		}

		public string SaveMessage => ResourceName.Msg_OpportunityConversionSuccess.ToLocalized();

		#region IConversionResult

		IBusinessEntity IConversionResult.ConversionResultEntity => Project;

		public Project Project { get; set; }

		#endregion

		#region IChangeTracking

		[JsonIgnore]
		public bool IsModified
		{
			// True once the serialized conversion object hashes differently from the snapshot
			// taken by ResetChangeTracking.
			get { return objectHashCode != GetHashCode(); }
		}

		/// <summary>
		/// Included in JSON so the snapshot survives a serialization round trip of the view model.
		/// </summary>
		[JsonProperty]
		int objectHashCode;

		public long ProjectOwnerId { get; set; }

		public void ResetChangeTracking()
		{
			objectHashCode = GetHashCode();
		}

		/// <summary>
		/// Hashes only the change-tracking serialization of Object, so ProjectOwnerId and other
		/// view-model properties don't affect IsModified until Save copies the owner in.
		/// </summary>
		public override int GetHashCode()
		{
			return UtilityFunctions.GetHashCodeFromSerializedObject(UtilityFunctions.SerializeForChangeTracking(Object));
		}
		#endregion
	}
}
