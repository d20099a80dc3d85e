/*
 * Drives importing device contacts as either Contact or Lead records. The number of selected
 * contacts is checked against ImportLimit, the smaller of the record limit and the batch size, to
 * give over-limit flags and messages. Import sends one item through a per-record view model and
 * several items as one batch request, and records the outcome in ImportStatus. Limit and
 * bad-request errors become a status and a true return, while other errors are rethrown. Whether
 * the user declined contact permissions is kept in the settings repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo.BL;
using NorvoNo.DeviceContact;
using NorvoNo.Glider;
using NorvoNo.Reference;
using NorvoNo.SAL;
using Newtonsoft.Json;

namespace NorvoNo.ViewModels
{
	[JsonObject(MemberSerialization.OptOut)]
	public class ImportContactsViewModel : BaseViewModel
	{
		private const string DidDeclinePermissionsKey = "Contacts.DidDeclinePermissionsKey";

		public ImportLimit ImportLimit { get; set; } = new ImportLimit();

		public IEnumerable<string> SelectedContacts { get; set; } = Enumerable.Empty<string>();

		public ImportContactsViewModel()
		{
		}

		public ImportContactsViewModel(ObjectType objectType, string addressBookId)
		{
			// The type is assigned before it is checked, and anything other than Contact or Lead
			// throws.
			ObjectType = objectType;
			if (objectType != ObjectType.Contact && objectType != ObjectType.Lead)
			{
				throw new ArgumentException($"{nameof(objectType)} must be either {ObjectType.Contact} or {ObjectType.Lead}");
			}

			AddressBookId = addressBookId;
		}

		public string AddressBookId { get; set; }

		/// <summary>
		/// Either Contact or Lead
		/// </summary>
		public ObjectType ObjectType { get; set; }

		/// <summary>
		/// This property will be updated with the import results
		/// </summary>
		public ImportStatus ImportStatus { get; private set; }

		public string Title => string.Format(ResourceName.Button_ImportX.ToLocalized(), new FullObjectType(ObjectType).ToPluralLabel());

		public string FullTitle
		{
			get
			{
				// A null or empty selection shows the plain title. With 3 selected it reads "Title
				// (3)".
				var selectionCount = SelectedContacts?.Count() ?? 0;
				if (selectionCount <= 0)
					return Title;

				return $"{Title} ({selectionCount})";
			}
		}

		public bool IsOverLimit => SelectionsOverLimit > 0;

		/// <summary>
		/// For example, a RecordLimit of 50 and a MaxBatchSize of 100 allow 50 selections.
		/// </summary>
		public int MaxSelectionsAllowed => Math.Min(ImportLimit.RecordLimit, ImportLimit.MaxBatchSize);

		/// <summary>
		/// With 120 selected and 100 allowed this gives 20. With 80 selected it gives 0, never a
		/// negative number.
		/// </summary>
		public int SelectionsOverLimit => Math.Max(0, SelectedContacts.Count() - MaxSelectionsAllowed);

		public string MaxSelectionsReachedMessage
		{
			get
			{
				// When the record limit is the tighter cap, the message says the limit was
				// reached. Otherwise it names the batch maximum.
				if (LimitType != ImportLimitType.Record)
				{
					return string.Format(ResourceName.ImportContacts_MaxImportsSelectedX.ToLocalized(),
						MaxSelectionsAllowed);
				}

				return ResourceName.ImportContacts_ReachedImportLimit.ToLocalized();
			}
		}

		public string SelectionsOverLimitMessage => string.Format(ResourceName.Count_ExceedsLimitX.ToLocalized(), SelectionsOverLimit);

		/// <summary>
		/// A null selection compares as null &gt; 0, which is false.
		/// </summary>
		public bool IsModified => SelectedContacts?.Count() > 0;

		public static bool DidDeclinePermissions
		{
			get
			{
				var settings = ServiceContainer.Resolve<ISettingsRepository>();
				return settings.GetAsBoolean(DidDeclinePermissionsKey);
			}
			set
			{
				var settings = ServiceContainer.Resolve<ISettingsRepository>();
				settings.PutAndSave(DidDeclinePermissionsKey, value);
			}
		}

		/// <summary>
		/// The result is true for an empty list, a limit hit and a bad request, so callers must
		/// read ImportStatus for the actual outcome.
		/// </summary>
		public virtual bool Import(List<DeviceContactDetail> items)
		{
			ImportStatus = ImportStatus.None;

			if (items.Count == 0)
			{
				ImportStatus = ImportStatus.NothingToImport;
				return true;
			}

			try
			{
				return items.Count == 1 ? ImportSingle(items.First()) : ImportMultiple(items);
			}
			catch (Exception ex)
			{
				// could be wrapped in an AggregateException
				var innerException = ex.Unwrap();
				if (innerException is LimitReachedException)
				{
					ImportStatus = ImportStatus.MaxLimitReached;

					// we always expect the new limit in the exception message
					var limit = 0;

					// A message that is not numeric leaves the previous RecordLimit unchanged.
					if (int.TryParse(innerException.Message?.Trim(), out limit))
						ImportLimit.RecordLimit = limit;

					return true;
				}

				if (innerException is AlrivanWebException webEx && webEx.StatusCode == System.Net.HttpStatusCode.BadRequest)
				{
					ImportStatus = ImportStatus.ImportFailure;

					return true;
				}

				ImportStatus = ImportStatus.ImportFailure;
				// Any other error sets ImportFailure and is rethrown with its original stack.
				throw;
			}
		}

		private bool ImportSingle(DeviceContactDetail item)
		{
			PostAnalyticsAction(1);
			// Analytics are switched off for the save and switched back on in finally, even if
			// Save throws.
			AlrivanServices.UserAnalytics.Enabled = false;
			try
			{
				if (ObjectType == ObjectType.Contact)
				{
					DeviceContactMapper.MapToImportContactViewModel(item).Save();
				}
				else
				{
					DeviceContactMapper.MapToImportLeadViewModel(item).Save();
				}
			}
			finally
			{
				AlrivanServices.UserAnalytics.Enabled = true;
			}

			ImportStatus = ImportStatus.Success;
			return true;
		}

		private bool ImportMultiple(List<DeviceContactDetail> items)
		{
			PostAnalyticsAction(items.Count);
			if (ObjectType == ObjectType.Contact)
			{
				// Every mapped record goes into a single CreateRecord call, so the batch succeeds
				// or throws as a whole.
				var records = items.Select(DeviceContactMapper.MapToContact).ToList();
				API.CreateRecord(AlrivanServices.UserSettings.ApiKey, new ContactImport
				{
					CONTACTS = records
				});
			}
			else
			{
				var records = items.Select(x => DeviceContactMapper.MapToLead(x)).ToList();
				API.CreateRecord(AlrivanServices.UserSettings.ApiKey, new LeadImport
				{
					LEADS = records
				});
			}

			ImportStatus = ImportStatus.Success;
			return ImportStatus == ImportStatus.Success;
		}

		private void LoadImportLimit()
		{
			try
			{
				// If the provider fails, the existing ImportLimit stays in place.
				ImportLimit = new ImportLimitProvider().ImportLimit;
			}
			catch (Exception)
			{
				// ignore 
			}
		}

		private ImportLimitType LimitType
		{
			get
			{
				// Equal limits count as Batch. For example, 100 and 100 give Batch, and 40 against
				// 100 gives Record.
				return ImportLimit.RecordLimit >= ImportLimit.MaxBatchSize ? ImportLimitType.Batch : ImportLimitType.Record;
			}
		}

		private void PostAnalyticsAction(int recordCount)
		{
			// The record count is sent as a string property, with the action chosen by ObjectType.
			var properties = new Dictionary<UserActionPropertyKey, string>
			{
				{UserActionPropertyKey.Count, recordCount.ToString()}
			};

			var action = ObjectType == ObjectType.Contact ? UserAction.Import_Contact : UserAction.Import_Lead;
			AlrivanServices.UserAnalytics.PostAction(action, properties);
		}
	}
}
