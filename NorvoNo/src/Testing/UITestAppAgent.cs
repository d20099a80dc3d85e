/*
 * Exposes backdoor calls that UI tests run against the live app. Each call takes and returns
 * strings, usually JSON, and wraps its outcome or any caught exception in a UITestBackdoorResult
 * serialized with ToJSON. Entity creation turns a UITestEntityMetadata into EditField values for
 * the object type, posts them through Glider.API.SaveEdit, and records the new ID in a static
 * cleanup list. CleanupEntities later walks that list to delete the records. CreateAndNavigate
 * chains creation with the abstract NavigateTo, which derived classes supply. The other calls
 * format dates the way the app's screens show them, run unit tests by category, log in a test
 * user, and pause, resume or query the background action queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Reference;
using Newtonsoft.Json;
using NorvoNo.UI;
using System.Runtime.CompilerServices;
using NorvoNo.Utility;

namespace NorvoNo.Testing
{
	public abstract partial class UITestAppAgent
	{
		protected enum StorageOperation
		{
			Save,
			Delete
		}

		#region Clean up

		/// <summary>
		/// The entities to clean up when CleanupEntities is called. It is important that this list
		/// remains static. Each test run creates a new instance of this agent object but the agent
		/// is not associated with the app instance, and so will not be equal to the previous instance.
		/// Therefore the list which is maintained between tests must be static.
		/// </summary>
		static List<RelatedObject> entitiesToCleanup = new List<RelatedObject>();

		#endregion Clean up

		#region Stack operations

		/// <summary>
		/// Goes through the same JSON path an external caller would: the metadata is serialized,
		/// CreateEntity saves and tracks the record, and its serialized result is read back.
		/// Navigation happens only when no exception was reported. Result then holds the new record
		/// ID as text, e.g. "512", which int.Parse turns into the ID passed to NavigateTo.
		/// </summary>
		public void CreateAndNavigate(ObjectType objectType)
		{
			string metadata = JsonConvert.SerializeObject(new UITestEntityMetadata(objectType));

			string result = CreateEntity(metadata);

			var backDoorResult = JsonConvert.DeserializeObject<UITestBackdoorResult>(result);
			if (!backDoorResult.ExceptionThrown)
			{
				var entityId = int.Parse(backDoorResult.Result);
				NavigateTo(objectType, entityId);
			}
		}

		/// <summary>
		/// Switch to a specific entity details screen
		/// </summary>
		protected abstract void NavigateTo(ObjectType objectType, long objectId);

		#endregion Stack operations

		#region Data operations

		/// <summary>
		/// Builds the field values for a new record of fot.ObjectType, and throws
		/// NotImplementedException for object types without a case. newEntityParameters may be
		/// null: each name then falls back to a generated value such as "Proj &lt;guid&gt;", and
		/// optional fields are left out. Which optional fields a caller can set depends on the
		/// parameters subtype the is/as checks find.
		/// </summary>
		static List<EditField> GetEditFields(
			FullObjectType fot,
			NewEntityParameters newEntityParameters)
		{
			var editFields = new List<EditField>();

			switch (fot.ObjectType)
			{
				case ObjectType.Contact:
					// EMAIL_ADDRESS is added only when the parameters are NewContactParameters
					// with a non-blank address. The name is always split by SetTestName, which
					// also covers a null name.
					var contactParameters = newEntityParameters as NewContactParameters;
					var email = contactParameters?.EmailAddress;
					if (!String.IsNullOrWhiteSpace(email))
					{
						editFields.Add(new EditField
						{
							FIELD_ID = "EMAIL_ADDRESS",
							STRING_VALUE = email,
						});
					}
					SetTestName(editFields, newEntityParameters?.Name);
					break;
				case ObjectType.Lead:
					// Leads carry only the first and last name produced by SetTestName.
					SetTestName(editFields, newEntityParameters?.Name);
					break;
				case ObjectType.Organisation:
					editFields.Add(new EditField
					{
						FIELD_ID = "ORGANISATION_NAME",
						STRING_VALUE = newEntityParameters?.Name ?? $"Org {Guid.NewGuid()}"
					});
					// EMAILDOMAINS is a list-valued field, so the single domain is wrapped in a
					// one-element list.
					if (newEntityParameters is NewOrganisationParameters organisationParameters &&
						!string.IsNullOrWhiteSpace(organisationParameters.EmailDomain))
					{
							editFields.Add(new EditField
							{
								FIELD_ID = "EMAILDOMAINS",
								STRING_VALUES = new List<string> { organisationParameters.EmailDomain }
							});
					}
					break;
				case ObjectType.Project:
					if (newEntityParameters is NewProjectParameters projectParameters)
					{
						// Pipeline and stage are sent only as a pair. If either one is null,
						// neither field is added.
						if (projectParameters.PipelineId != null && projectParameters.StageId != null)
						{
							editFields.Add(new EditField()
							{
								FIELD_ID = "PIPELINE_ID",
								DECIMAL_VALUE = projectParameters.PipelineId
							});
							editFields.Add(new EditField()
							{
								FIELD_ID = "STAGE_ID",
								DECIMAL_VALUE = projectParameters.StageId
							});
						}
					}
					editFields.Add(new EditField
					{
						FIELD_ID = "PROJECT_NAME",
						STRING_VALUE = newEntityParameters?.Name ?? $"Proj {Guid.NewGuid()}"
					});
					break;
				case ObjectType.Opportunity:
					if (newEntityParameters is NewOpportunityParameters opportunityParameters)
					{
						// The responsible user is independent of the pipeline and stage check
						// below, so it can be sent on its own.
						if (opportunityParameters.ResponsibleUserId != null)
						{
							editFields.Add(new EditField()
							{
								FIELD_ID = "RESPONSIBLE_USER_ID",
								DECIMAL_VALUE = opportunityParameters.ResponsibleUserId
							});
						}
						if (opportunityParameters.PipelineId != null && opportunityParameters.StageId != null)
						{
							editFields.Add(new EditField()
							{
								FIELD_ID = "PIPELINE_ID",
								DECIMAL_VALUE = opportunityParameters.PipelineId
							});
							editFields.Add(new EditField()
							{
								FIELD_ID = "STAGE_ID",
								DECIMAL_VALUE = opportunityParameters.StageId
							});
						}
					}
					editFields.Add(new EditField
					{
						FIELD_ID = "OPPORTUNITY_NAME",
						STRING_VALUE = newEntityParameters?.Name ?? $"Opp {Guid.NewGuid()}"
					});
					// This second pass adds name, pipeline, stage and responsible user only when
					// the first pass left them out, and pipeline and stage only as a pair.
					if (newEntityParameters is NewOpportunityParameters defaults)
					{
						if (!string.IsNullOrEmpty(defaults.Name) && !editFields.Any(f => f.FIELD_ID == "OPPORTUNITY_NAME"))
						{
							editFields.Add(new EditField
							{
								FIELD_ID = "OPPORTUNITY_NAME",
								STRING_VALUE = defaults.Name
							});
						}
						if (defaults.PipelineId != null && defaults.StageId != null && !editFields.Any(f => f.FIELD_ID == "PIPELINE_ID"))
						{
							editFields.Add(new EditField
							{
								FIELD_ID = "PIPELINE_ID",
								DECIMAL_VALUE = defaults.PipelineId
							});
						}
						if (defaults.PipelineId != null && defaults.StageId != null && !editFields.Any(f => f.FIELD_ID == "STAGE_ID"))
						{
							editFields.Add(new EditField
							{
								FIELD_ID = "STAGE_ID",
								DECIMAL_VALUE = defaults.StageId
							});
						}
						if (defaults.ResponsibleUserId != null && !editFields.Any(f => f.FIELD_ID == "RESPONSIBLE_USER_ID"))
						{
							editFields.Add(new EditField
							{
								FIELD_ID = "RESPONSIBLE_USER_ID",
								DECIMAL_VALUE = defaults.ResponsibleUserId
							});
						}
					}
					break;
				case ObjectType.Task:
					if (newEntityParameters is NewTaskParameters taskParameters)
					{
						// If either date is set, both fields are sent, so the unset one goes as a
						// null DATE_VALUE. With neither set, no date field is added.
						if (taskParameters.StartDate != null || taskParameters.DueDate != null)
						{
							editFields.Add(new EditField
							{
								FIELD_ID = "START_DATE",
								DATE_VALUE = taskParameters.StartDate
							});
							editFields.Add(new EditField
							{
								FIELD_ID = "DUE_DATE",
								DATE_VALUE = taskParameters.DueDate
							});
						}
					}
					// Owner and responsible user are both the logged-in user's ID from user
					// settings. Visibility follows that user's default for tasks.
					editFields.Add(new EditField
					{
						FIELD_ID = "OWNER_USER_ID",
						DECIMAL_VALUE = AlrivanServices.UserSettings.UserID
					});
					editFields.Add(new EditField
					{
						FIELD_ID = "RESPONSIBLE_USER_ID",
						DECIMAL_VALUE = AlrivanServices.UserSettings.UserID
					});
					editFields.Add(new EditField
					{
						FIELD_ID = "PUBLICLY_VISIBLE",
						BOOLEAN_VALUE = AlrivanServices.UserSettings.DefaultVisibilityIsPublic(ObjectType.Task)
					});
					// Status and priority are fixed string values, whatever the parameters hold.
					editFields.Add(new EditField
					{
						FIELD_ID = "STATUS",
						STRING_VALUE = "NOT STARTED"
					});
					editFields.Add(new EditField
					{
						FIELD_ID = "PRIORITY",
						STRING_VALUE = "2"
					});
					editFields.Add(new EditField
					{
						FIELD_ID = "TITLE",
						STRING_VALUE = newEntityParameters?.Name ?? $"Task {Guid.NewGuid()}"
					});
					break;
				case ObjectType.Event:
					// Without a NewEventParameters start date, the event begins two days after the
					// local current time. The end is always one hour after the start, and ALL_DAY
					// is always true.
					var eventDate = (newEntityParameters as NewEventParameters)?.StartDate ?? DateTime.Now.AddDays(2);
					editFields.Add(new EditField
					{
						FIELD_ID = "START_DATE_UTC",
						DATE_VALUE = eventDate
					});
					editFields.Add(new EditField
					{
						FIELD_ID = "END_DATE_UTC",
						DATE_VALUE = eventDate.AddHours(1)
					});
					editFields.Add(new EditField
					{
						FIELD_ID = "ALL_DAY",
						BOOLEAN_VALUE = true
					});
					editFields.Add(new EditField
					{
						FIELD_ID = "TITLE",
						STRING_VALUE = newEntityParameters?.Name ?? $"Event {Guid.NewGuid()}"
					});
					break;
				default:
					throw new NotImplementedException();
			}
			return editFields;
		}

		/// <summary>
		/// Creates an entity of the required type by editing a new entity record with suitable values
		/// </summary>
		/// <param name="metadataString">A serialized instance of UITestEntityMetadata describing the
		/// entity to create</param>
		/// <returns>A serialized instance of UITestBackdoorResult containing any error, otherwise
		/// the ID of the newly created entity</returns>
		public string CreateEntity(string metadataString)
		{
			UITestBackdoorResult result;

			try
			{
				// Any exception from here on, including malformed JSON or an unsupported object
				// type, becomes an error result instead of propagating.
				var metadata = JsonConvert.DeserializeObject<UITestEntityMetadata>(metadataString);
				var fullObjectType = new FullObjectType(metadata.ObjectType);
				var savedRecord = SaveRecord(fullObjectType, metadata.Parameters);
				// The record is tracked for cleanup only after the save returns, so a failed save
				// adds nothing to the list.
				AddEntityForCleanup(fullObjectType, savedRecord.RECORD_ID);

				result = new UITestBackdoorResult(savedRecord.RECORD_ID.ToString());
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}

			return result.ToJSON();
		}

		/// <summary>
		/// Posts a new record using the logged-in user's API key. The returned Detail's RECORD_ID
		/// is the ID that callers report and track.
		/// </summary>
		Detail SaveRecord(FullObjectType fot, NewEntityParameters parameters)
		{
			return Glider.API.SaveEdit(
				AlrivanServices.UserSettings.ApiKey,
				fot,
				HttpMethod.Post,
				GetEditFields(fot, parameters));
		}

		/// <summary>
		/// Builds the FullObjectType from the object name, not from an ObjectType value, and
		/// returns the API's boolean.
		/// </summary>
		bool DeleteRecord(long id, string objectName)
		{
			return Glider.API.DeleteRecord(
				AlrivanServices.UserSettings.ApiKey,
				new FullObjectType(objectName),
				id);
		}

		/// <summary>
		/// Creates an entity as a child of an existing parent entity
		/// </summary>
		/// <param name="metadataString">A serialized instance of UITestEntityMetadata describing the
		/// entity to create</param>
		/// <returns>A serialized instance of UITestBackdoorResult containing any error, otherwise
		/// the ID of the newly created entity</returns>
		public string CreateChildEntity(string metadataString)
		{
			UITestBackdoorResult result;
			try
			{
				// TypeNameHandling.Auto below lets $type entries choose which classes are created.
				// The JSON is therefore checked first, and a rejected type name throws here and
				// comes back as an error result.
				EnsureEntityParameterTypes(metadataString);
				var metadata = JsonConvert.DeserializeObject<UITestEntityMetadata>(
					metadataString,
					new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });
				var parentType = new FullObjectType(metadata.ParentObjectType);
				var parent = new RelatedObject(metadata.ParentObjectType, metadata.ParentObjectId);

				var childType = new FullObjectType(metadata.ObjectType);
				var childName = metadata.Parameters?.Name;

				// The child is saved as a standalone record first, so that its RECORD_ID exists
				// before the link is written.
				var childRecord = SaveRecord(childType, metadata.Parameters);

				var child = new RelatedObject(childType, childRecord.RECORD_ID);

				// The parent-to-child link is saved as its own edit, carrying the child ID in
				// LINK_CHILD_ID.
				Glider.API.SaveLinkEdit(
					AlrivanServices.UserSettings.ApiKey,
					parent,
					child,
					0,
					new List<EditField>
					{
						new EditField
						{
							FIELD_ID = "LINK_CHILD_ID",
							DECIMAL_VALUE = child.ObjectId
						}
					});

				// Tracking happens only after both the save and the link succeed. Only the child
				// is tracked, not the parent or the link.
				AddEntityForCleanup(childType, childRecord.RECORD_ID);
				result = new UITestBackdoorResult(childRecord.RECORD_ID.ToString());
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		/// <summary>
		/// Scans every $type property at any depth of the JSON, not only the top level. A name such
		/// as "Ns.NewTaskParameters, Asm" splits at its first comma into type
		/// "Ns.NewTaskParameters" and assembly "Asm"; a name without a comma is bound with no
		/// assembly. A blank name, or a type that is not NewEntityParameters or derived from it,
		/// throws JsonSerializationException. JSON with no $type property passes unchanged.
		/// </summary>
		static void EnsureEntityParameterTypes(string json)
		{
			var binder = new Newtonsoft.Json.Serialization.DefaultSerializationBinder();
			var typeProperties = Newtonsoft.Json.Linq.JObject.Parse(json)
				.Descendants()
				.OfType<Newtonsoft.Json.Linq.JProperty>()
				.Where(p => p.Name == "$type");
			foreach (var property in typeProperties)
			{
				var typeName = (string)property.Value;
				Type type = null;
				if (!string.IsNullOrWhiteSpace(typeName))
				{
					var separator = typeName.IndexOf(',');
					type = separator > 0
						? binder.BindToType(typeName.Substring(separator + 1).Trim(), typeName.Substring(0, separator).Trim())
						: binder.BindToType(null, typeName.Trim());
				}
				if (type == null || !typeof(NewEntityParameters).IsAssignableFrom(type))
					throw new JsonSerializationException($"Type '{typeName}' is not a supported entity parameter type.");
			}
		}

		/// <summary>
		/// Deletes an entity of the specified type
		/// </summary>
		/// <param name="relatedObjectString">A serialized RelatedObject instance</param>
		/// <returns>A serialized instance of UITestBackdoorResult containing any error, or boolean
		/// indicating whether the entity was deleted</returns>
		public string DeleteEntityByRelatedObject(string relatedObjectString)
		{
			UITestBackdoorResult result;

			try
			{
				var related = JsonConvert.DeserializeObject<RelatedObject>(relatedObjectString);
				related.ObjectType.ObjectTypeToTable();

				var deleted = DeleteRecord(related.ObjectId, related.ObjectName);

				result = new UITestBackdoorResult(deleted.ToString());
			}
			catch (Exception)
			{
				// Any failure, from parsing the RelatedObject to the delete itself, is reported as
				// the text "False" rather than as an exception result.
				result = new UITestBackdoorResult(false.ToString());
			}

			return result.ToJSON();
		}

		/// <summary>
		/// A null name gives FIRST_NAME "UITest" and a GUID LAST_NAME. "Ann Lee Smith" gives
		/// FIRST_NAME "Ann" and LAST_NAME "Lee Smith". A single word such as "Ann" becomes
		/// LAST_NAME with FIRST_NAME "UITest". An empty string takes the single-word path and sends
		/// an empty LAST_NAME.
		/// </summary>
		static void SetTestName(
			List<EditField> editFields,
			string name = null)
		{
			if (name == null)
			{
				editFields.Add(new EditField
				{
					FIELD_ID = "FIRST_NAME",
					STRING_VALUE = "UITest"
				});
				editFields.Add(new EditField
				{
					FIELD_ID = "LAST_NAME",
					STRING_VALUE = $"{Guid.NewGuid()}"
				});
			}
			else
			{
				var parts = name.Split(' ');
				if (parts.Count() > 1)
				{
					editFields.Add(new EditField
					{
						FIELD_ID = "FIRST_NAME",
						STRING_VALUE = parts[0]
					});
					editFields.Add(new EditField
					{
						FIELD_ID = "LAST_NAME",
						STRING_VALUE = string.Join(" ", parts.Skip(1))
					});
				}
				else
				{
					editFields.Add(new EditField
					{
						FIELD_ID = "FIRST_NAME",
						STRING_VALUE = "UITest"
					});
					editFields.Add(new EditField
					{
						FIELD_ID = "LAST_NAME",
						STRING_VALUE = name
					});
				}
			}
		}

		#endregion Data operations

		#region Clean up
		/// <summary>
		/// Registers an entity created elsewhere so that CleanupEntities deletes it too. The object
		/// type comes from the runtime type of entity rather than from T, and a null entity is
		/// ignored.
		/// </summary>
		public void TrackEntity<T>(T entity) where T : class, IBusinessEntity
		{
			if (entity != null)
				AddEntityForCleanup(new FullObjectType(entity.GetType().GetObjectType()), entity.ID);
		}

		/// <summary>
		/// A null or empty name, or an ID of 0, is ignored, so only named entries with a non-zero
		/// ID are tracked.
		/// </summary>
		public void TrackEntity(string objectName, long id)
		{
			if (!String.IsNullOrEmpty(objectName) && (id != 0))
				AddEntityForCleanup(objectName, id);
		}

		/// <summary>
		/// An entry already in the static list with the same ObjectType and ID is skipped, so
		/// tracking the same record twice leaves one entry.
		/// </summary>
		void AddEntityForCleanup(FullObjectType fullObjectType, long id)
		{
			var alreadyTracked = entitiesToCleanup.Any((x) => (x.ObjectType == fullObjectType.ObjectType) && (x.ObjectId == id));
			if (!alreadyTracked)
				entitiesToCleanup.Add(new RelatedObject(fullObjectType.ObjectType, id));
		}

		/// <summary>
		/// Duplicates here are matched on ObjectName ignoring case: "contact" and "Contact" with ID
		/// 7 count as one entry.
		/// </summary>
		void AddEntityForCleanup(string objectName, long id)
		{
			var alreadyTracked = entitiesToCleanup.Any(
				(x) => x.ObjectName.Equals(objectName, StringComparison.InvariantCultureIgnoreCase) && (x.ObjectId == id)
			);
			if (!alreadyTracked)
				entitiesToCleanup.Add(new RelatedObject(objectName, id));
		}

		/// <summary>
		/// Cleans up all entities that have been created using CreateEntity
		/// </summary>
		/// <returns>A serialized instance of UITestBackdoorResult with the list of successfully
		/// cleaned-up entities as the result</returns>
		public string CleanupEntities()
		{
			UITestBackdoorResult result;

			try
			{
				// Entities to clean up are static. See member comment
				var message = new StringBuilder("Cleaned up ");
				// Entries are deleted in the order they were added, skipping types for which
				// DeletesWithParent is true. An exception from any delete stops the loop and is
				// returned as the error, and earlier deletes stay done. The message reads e.g.
				// "Cleaned up Contact:12, Task:40, " with a trailing separator, or just "Cleaned
				// up " when nothing was deleted.
				foreach (var entity in entitiesToCleanup)
				{
					if (!entity.ObjectType.DeletesWithParent())
					{
						DeleteRecord(entity.ObjectId, entity.ObjectName);
						message.Append($"{entity.ObjectType}:{entity.ObjectId}, ");
					}
				}

				result = new UITestBackdoorResult(message.ToString());
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}

			return result.ToJSON();
		}
		#endregion Clean up

		#region Check Values

		public string GetDetailScreenDateFormat(string dateString)
		{
			UITestBackdoorResult result;
			try
			{
				// RoundtripKind keeps the Kind the string implies: a trailing Z yields a UTC
				// value, and no offset yields Unspecified. The value is then formatted with the
				// detail-screen date extension. An unparsable string comes back as an error
				// result.
				var dateUtc = DateTime.Parse(dateString, null, System.Globalization.DateTimeStyles.RoundtripKind);
				result = new UITestBackdoorResult(dateUtc.ToDetailDateString());
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		public string GetDetailScreenDateTimeFormat(string dateString)
		{
			UITestBackdoorResult result;
			try
			{
				// Parsed as in GetDetailScreenDateFormat, but formatted with both date and time.
				var dateUtc = DateTime.Parse(dateString, null, System.Globalization.DateTimeStyles.RoundtripKind);
				result = new UITestBackdoorResult(dateUtc.ToDetailDateTimeString());
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		public string GetEventDateRangeDetailsTitle(string eventDateInfoString)
		{
			UITestBackdoorResult result;
			try
			{
				// Start, end and the all-day flag all come from the posted UITestEventDateInfo,
				// and the same flag is passed on to the formatter.
				var eventDateInfo = JsonConvert.DeserializeObject<UITestEventDateInfo>(eventDateInfoString);
				if (eventDateInfo.AllDay)
				{
					// Add on a day to the end date.
					// This is required as an all day event starts at 00:00:00 on the day and lasts 24 hours.
					// Therefore, technically, an all day event that starts at 00:00:00 on a given day ends
					// on the following day at the same time.
					eventDateInfo.EndDateUtc = eventDateInfo.EndDateUtc.AddDays(1);
				}
				result = new UITestBackdoorResult(EventDateFormatHelper.FormatTime(
					eventDateInfo.StartDateUtc,
					eventDateInfo.EndDateUtc,
					eventDateInfo.AllDay)
				);
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		public string GetEditScreenDateFormat(string dateString)
		{
			UITestBackdoorResult result;
			try
			{
				// Parsed as in GetDetailScreenDateFormat, then formatted as the edit screen shows
				// dates.
				var dateUtc = DateTime.Parse(dateString, null, System.Globalization.DateTimeStyles.RoundtripKind);
				result = new UITestBackdoorResult(dateUtc.ToEditDateString());
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		public void LogBackdoorEntry([CallerMemberName] string callerMemberName = null)
		{
		}

		/// <summary>
		/// Execute all unit tests in the solution that have the specified
		/// category attribute, and return the result
		/// </summary>
		/// <param name="categoryName">e.g. BL.UnitTests</param>
		/// <returns>A serialized instance of UITestBackdoorResult containing any error, otherwise
		/// a serialized array of unit-test results</returns>
		public string ExecuteUnitTestsByCategory(string categoryName)
		{
			// Fixtures are found by reflection and filtered to categoryName before they run. The
			// results are serialized to a JSON string and nested inside the serialized wrapper, so
			// callers decode twice. No exception is caught here, so a failure propagates to the
			// caller.
			var unitTestResults = UnitTestExecutor
				.ExecuteUnitTests(
					UnitTestReflector
						.GetUnitTestFixtures()
						.FilterByCategory(categoryName)
				);

			// return this not the same as with other methods
			return JsonConvert.SerializeObject(
				new UITestBackdoorResult(JsonConvert.SerializeObject(unitTestResults))
			);
		}

		/// <summary>
		/// Login with specified UI Test user, bypassing the normal login screen
		/// </summary>
		/// <param name="user">e.g. UITest2</param>
		public string SkipLogin(string user)
		{
			UITestBackdoorResult result;
			try
			{
				// When EnvironmentName equals the literal "EnvironmentNamePlaceholder", null is
				// passed as the environment. Any other value is passed through unchanged.
				var environment = UITestBuildOptions.EnvironmentName == "EnvironmentNamePlaceholder" ? null : UITestBuildOptions.EnvironmentName;
				AlrivanServices.UserSettings.SkipLoginWithUser(user, environment);
				result = new UITestBackdoorResult(true.ToString());
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		public string GetLoggedInUITestUser()
		{
			UITestBackdoorResult result;
			try
			{
				result = new UITestBackdoorResult(AlrivanServices.UserSettings.GetLoggedInUITestUser());
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		public string GetLogBuffer()
		{
			// There is no try/catch here, so an exception from Logger.GetRecent propagates instead
			// of becoming an error result.
			var result = new UITestBackdoorResult(Logger.GetRecent());
			return result.ToJSON();
		}

		public string PauseBackgroundActions()
		{
			UITestBackdoorResult result;
			try
			{
				// Pauses the shared background action queue. ResumeBackgroundActions undoes this,
				// and HasBackgroundActionsInProgress reads the same queue.
				AlrivanServices.BackgroundActionQueue.Pause();
				result = new UITestBackdoorResult(string.Empty);
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		public string ResumeBackgroundActions()
		{
			UITestBackdoorResult result;
			try
			{
				AlrivanServices.BackgroundActionQueue.Resume();
				result = new UITestBackdoorResult(string.Empty);
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		public string HasBackgroundActionsInProgress()
		{
			UITestBackdoorResult result;
			try
			{
				// The result text is "True" or "False".
				result = new UITestBackdoorResult(AlrivanServices.BackgroundActionQueue.HasActionsInProgress().ToString());
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		public string RemoveAllOfTypeFromDevice(string objectTypeString)
		{
			UITestBackdoorResult result;
			try
			{
				var objectType = Enum<ObjectType>.Parse(objectTypeString);
				objectType.ObjectTypeToTable();

				result = new UITestBackdoorResult();
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		public string DisableIncrementalSync()
		{
			UITestBackdoorResult result;
			try
			{
				result = new UITestBackdoorResult(string.Empty);
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		public string GetIsSimulator()
		{
			UITestBackdoorResult result;
			try
			{
				// Reports IsSimulatorInternal as "True" or "False".
				result = new UITestBackdoorResult(IsSimulatorInternal.ToString());
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		/// <summary>
		/// Resets the app to its initial state.
		/// </summary>
		public string ResetToInitialState()
		{
			UITestBackdoorResult result;
			try
			{
				// An exception during the reset is returned as an error result; success returns an
				// empty string.
				ResetToInitialStateInternal();
				result = new UITestBackdoorResult(string.Empty);
			}
			catch (Exception ex)
			{
				result = new UITestBackdoorResult(ex);
			}
			return result.ToJSON();
		}

		#endregion Check Values
	}
}
