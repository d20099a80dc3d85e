/*
 * Turns JSON text into business objects. A static entry point picks a reader by the target type's
 * simple name. Per-type instance readers then fill a fresh object one field at a time. Each type
 * has a field callback that maps one JSON property name to a typed read and returns whether it
 * recognized the name; the ReadSingle and ReadListOf methods hand that callback to the base
 * class's ReadAllFields or ReadList. Nested objects are read by passing another type's ReadSingle
 * method to ReadValueObject on the same parser instance, so one parser serves the whole nesting.
 * AccountInfo and AccountSettings get an InitializeApiResponse pass once all their fields have
 * been read.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using System.Net.Http;
using System.Xml.Serialization;


using NorvoNo.BL;

namespace NorvoNo.JSON
{
	public partial class AlrivanJsonParsers : JsonParserBase
	{
		/// <summary>
		/// Generic entry point: the caller picks the result type, as in
		/// ReadSingle&lt;AccountInfo&gt;(json), and gets back the object built by the matching
		/// ReadSingleX method. The class constraint is what allows the `as T` casts below. Each
		/// call builds its own parser around the given text, so separate calls share no read state.
		/// </summary>
		public static T ReadSingle<T> (string json) where T : class
		{
			// Only the simple type name is compared below, not the namespace, so the switch key
			// for NorvoNo.BL.AccountInfo is just "AccountInfo".
			var rt		= typeof(T);
			// The parser exists before the dispatch, and any nested objects reached from the
			// chosen reader are parsed through this same instance.
			var parser	= new AlrivanJsonParsers(json);

			// A C# string switch compares ordinally and case-sensitively, so the type name must
			// equal a case label exactly; anything else falls to the default branch.
			switch(rt.Name)
			{
				// Every case calls the instance reader for that type and casts with `as T`. The
				// cast yields null rather than throwing when the built object is not a T.
				case	"AccountFeatures":                                return	parser.ReadSingleAccountFeatures() as T;
				case	"AccountInfo":                                    return	parser.ReadSingleAccountInfo() as T;
				case	"AccountSettings":                                return	parser.ReadSingleAccountSettings() as T;
				case	"ActivityAddOption":                              return	parser.ReadSingleActivityAddOption() as T;
				case	"ActivityAssignment":                             return	parser.ReadSingleActivityAssignment() as T;
				case	"ActivityDate":                                   return	parser.ReadSingleActivityDate() as T;
				case	"ActivityItem":                                   return	parser.ReadSingleActivityItem() as T;
				case	"ActivitySet":                                    return	parser.ReadSingleActivitySet() as T;
				case	"ActivitySetActivity":                            return	parser.ReadSingleActivitySetActivity() as T;
				case	"ActivitySetAssignment":                          return	parser.ReadSingleActivitySetAssignment() as T;
				case	"ActivityTabInfo":                                return	parser.ReadSingleActivityTabInfo() as T;
				case	"ActivityTabSection":                             return	parser.ReadSingleActivityTabSection() as T;
				case	"ApplyMacroResult":                               return	parser.ReadSingleApplyMacroResult() as T;
				case	"AppMetadata":                                    return	parser.ReadSingleAppMetadata() as T;
				case	"AutoFollowSettings":                             return	parser.ReadSingleAutoFollowSettings() as T;
				case	"BulkActionMenuItem":                             return	parser.ReadSingleBulkActionMenuItem() as T;
				case	"BulkApplyMacro":                                 return	parser.ReadSingleBulkApplyMacro() as T;
				case	"BulkEdit":                                       return	parser.ReadSingleBulkEdit() as T;
				case	"BulkObject":                                     return	parser.ReadSingleBulkObject() as T;
				case	"CalendarEventLite":                              return	parser.ReadSingleCalendarEventLite() as T;
				case	"CalendarItems":                                  return	parser.ReadSingleCalendarItems() as T;
				case	"CalendarMilestoneLite":                          return	parser.ReadSingleCalendarMilestoneLite() as T;
				case	"CalendarStatistics":                             return	parser.ReadSingleCalendarStatistics() as T;
				case	"CalendarTaskLite":                               return	parser.ReadSingleCalendarTaskLite() as T;
				case	"CheckRecords":                                   return	parser.ReadSingleCheckRecords() as T;
				case	"CloudFileAttachment":                            return	parser.ReadSingleCloudFileAttachment() as T;
				case	"Comment":                                        return	parser.ReadSingleComment() as T;
				case	"CompositeRecordKey":                             return	parser.ReadSingleCompositeRecordKey() as T;
				case	"Contact":                                        return	parser.ReadSingleContact() as T;
				case	"ContactDate":                                    return	parser.ReadSingleContactDate() as T;
				case	"ContactImport":                                  return	parser.ReadSingleContactImport() as T;
				case	"ContactLink":                                    return	parser.ReadSingleContactLink() as T;
				case	"ContactTag":                                     return	parser.ReadSingleContactTag() as T;
				case	"Country":                                        return	parser.ReadSingleCountry() as T;
				case	"Currency":                                       return	parser.ReadSingleCurrency() as T;
				case	"CustomAppDefinition":                            return	parser.ReadSingleCustomAppDefinition() as T;
				case	"CustomAppEntityDefinition":                      return	parser.ReadSingleCustomAppEntityDefinition() as T;
				case	"CustomButton":                                   return	parser.ReadSingleCustomButton() as T;
				case	"DateToRemember":                                 return	parser.ReadSingleDateToRemember() as T;
				case	"DefaultItemVisibilitySettings":                  return	parser.ReadSingleDefaultItemVisibilitySettings() as T;
				case	"Detail":                                         return	parser.ReadSingleDetail() as T;
				case	"DetailHeaderInfo":                               return	parser.ReadSingleDetailHeaderInfo() as T;
				case	"DetailTabInfo":                                  return	parser.ReadSingleDetailTabInfo() as T;
				case	"DocumentTemplate":                               return	parser.ReadSingleDocumentTemplate() as T;
				case	"DropdownOption":                                 return	parser.ReadSingleDropdownOption() as T;
				case	"Edit":                                           return	parser.ReadSingleEdit() as T;
				case	"EditField":                                      return	parser.ReadSingleEditField() as T;
				case	"Email":                                          return	parser.ReadSingleEmail() as T;
				case	"EmailCompose":                                   return	parser.ReadSingleEmailCompose() as T;
				case	"EmailLink":                                      return	parser.ReadSingleEmailLink() as T;
				case	"EmailPreviewMessage":                            return	parser.ReadSingleEmailPreviewMessage() as T;
				case	"EmailRecipient":                                 return	parser.ReadSingleEmailRecipient() as T;
				case	"EmailSchedule":                                  return	parser.ReadSingleEmailSchedule() as T;
				case	"EmailTag":                                       return	parser.ReadSingleEmailTag() as T;
				case	"EmailTemplate":                                  return	parser.ReadSingleEmailTemplate() as T;
				case	"EmailTemplateFileAttachment":                    return	parser.ReadSingleEmailTemplateFileAttachment() as T;
				case	"EmailTemplateGroup":                             return	parser.ReadSingleEmailTemplateGroup() as T;
				case	"Entity":                                         return	parser.ReadSingleEntity() as T;
				case	"EntityActionMenuItem":                           return	parser.ReadSingleEntityActionMenuItem() as T;
				case	"EntityField":                                    return	parser.ReadSingleEntityField() as T;
				case	"EntityFieldDefinition":                          return	parser.ReadSingleEntityFieldDefinition() as T;
				case	"EntityFieldDependency":                          return	parser.ReadSingleEntityFieldDependency() as T;
				case	"EntityFieldOptionsFilter":                       return	parser.ReadSingleEntityFieldOptionsFilter() as T;
				case	"EntityFieldSubvalue":                            return	parser.ReadSingleEntityFieldSubvalue() as T;
				case	"EntityPricebook":                                return	parser.ReadSingleEntityPricebook() as T;
				case	"EntityRenderItem":                               return	parser.ReadSingleEntityRenderItem() as T;
				case	"EntityRenderItemDefinition":                     return	parser.ReadSingleEntityRenderItemDefinition() as T;
				case	"EntitySection":                                  return	parser.ReadSingleEntitySection() as T;
				case	"EntitySectionDefinition":                        return	parser.ReadSingleEntitySectionDefinition() as T;
				case	"EntityValidation":                               return	parser.ReadSingleEntityValidation() as T;
				case	"Event":                                          return	parser.ReadSingleEvent() as T;
				case	"EventLink":                                      return	parser.ReadSingleEventLink() as T;
				case	"Feedback":                                       return	parser.ReadSingleFeedback() as T;
				case	"Field":                                          return	parser.ReadSingleField() as T;
				case	"FieldChildLayoutMetadata":                       return	parser.ReadSingleFieldChildLayoutMetadata() as T;
				case	"FieldLayoutMetadata":                            return	parser.ReadSingleFieldLayoutMetadata() as T;
				case	"FieldValue":                                     return	parser.ReadSingleFieldValue() as T;
				case	"FileAttachment":                                 return	parser.ReadSingleFileAttachment() as T;
				case	"FileAttachmentUrl":                              return	parser.ReadSingleFileAttachmentUrl() as T;
				case	"FileCategory":                                   return	parser.ReadSingleFileCategory() as T;
				case	"Filter":                                         return	parser.ReadSingleFilter() as T;
				case	"FilterField":                                    return	parser.ReadSingleFilterField() as T;
				case	"FilterView":                                     return	parser.ReadSingleFilterView() as T;
				case	"FilterViewGroup":                                return	parser.ReadSingleFilterViewGroup() as T;
				case	"FilterViewOptions":                              return	parser.ReadSingleFilterViewOptions() as T;
				case	"Follow":                                         return	parser.ReadSingleFollow() as T;
				case	"FollowStatus":                                   return	parser.ReadSingleFollowStatus() as T;
				case	"GenerateMergeDocument":                          return	parser.ReadSingleGenerateMergeDocument() as T;
				case	"GetNotificationsResponse":                       return	parser.ReadSingleGetNotificationsResponse() as T;
				case	"GoogleDriveFileAttachment":                      return	parser.ReadSingleGoogleDriveFileAttachment() as T;
				case	"HeaderMessage":                                  return	parser.ReadSingleHeaderMessage() as T;
				case	"IconValue":                                      return	parser.ReadSingleIconValue() as T;
				case	"ImportLimit":                                    return	parser.ReadSingleImportLimit() as T;
				case	"IncrementalUpdateStats":                         return	parser.ReadSingleIncrementalUpdateStats() as T;
				case	"KeyValue":                                       return	parser.ReadSingleKeyValue() as T;
				case	"Lead":                                           return	parser.ReadSingleLead() as T;
				case	"LeadConversion":                                 return	parser.ReadSingleLeadConversion() as T;
				case	"LeadConversionResult":                           return	parser.ReadSingleLeadConversionResult() as T;
				case	"LeadImport":                                     return	parser.ReadSingleLeadImport() as T;
				case	"LeadSource":                                     return	parser.ReadSingleLeadSource() as T;
				case	"LeadStatus":                                     return	parser.ReadSingleLeadStatus() as T;
				case	"LeadTag":                                        return	parser.ReadSingleLeadTag() as T;
				case	"Link":                                           return	parser.ReadSingleLink() as T;
				case	"ListHeader":                                     return	parser.ReadSingleListHeader() as T;
				case	"ListHeaderGroup":                                return	parser.ReadSingleListHeaderGroup() as T;
				case	"LookupEntityFieldDefinition":                    return	parser.ReadSingleLookupEntityFieldDefinition() as T;
				case	"MacroFields":                                    return	parser.ReadSingleMacroFields() as T;
				case	"Milestone":                                      return	parser.ReadSingleMilestone() as T;
				case	"MilestoneAddOption":                             return	parser.ReadSingleMilestoneAddOption() as T;
				case	"MilestoneItem":                                  return	parser.ReadSingleMilestoneItem() as T;
				case	"MilestoneTabInfo":                               return	parser.ReadSingleMilestoneTabInfo() as T;
				case	"MilestoneTabSection":                            return	parser.ReadSingleMilestoneTabSection() as T;
				case	"NavigationMenuItem":                             return	parser.ReadSingleNavigationMenuItem() as T;
				case	"Note":                                           return	parser.ReadSingleNote() as T;
				case	"NoteLink":                                       return	parser.ReadSingleNoteLink() as T;
				case	"Notification":                                   return	parser.ReadSingleNotification() as T;
				case	"NumericRange":                                   return	parser.ReadSingleNumericRange() as T;
				case	"ObjectPermissions":                              return	parser.ReadSingleObjectPermissions() as T;
				case	"Opportunity":                                    return	parser.ReadSingleOpportunity() as T;
				case	"OpportunityCategory":                            return	parser.ReadSingleOpportunityCategory() as T;
				case	"OpportunityConversion":                          return	parser.ReadSingleOpportunityConversion() as T;
				case	"OpportunityConversionResult":                    return	parser.ReadSingleOpportunityConversionResult() as T;
				case	"OpportunityStateReason":                         return	parser.ReadSingleOpportunityStateReason() as T;
				case	"OpportunityTag":                                 return	parser.ReadSingleOpportunityTag() as T;
				case	"OpportunityWithBulkObject":                      return	parser.ReadSingleOpportunityWithBulkObject() as T;
				case	"Organisation":                                   return	parser.ReadSingleOrganisation() as T;
				case	"OrganisationDate":                               return	parser.ReadSingleOrganisationDate() as T;
				case	"OrganisationEmailDomain":                        return	parser.ReadSingleOrganisationEmailDomain() as T;
				case	"OrganisationLink":                               return	parser.ReadSingleOrganisationLink() as T;
				case	"OrganisationTag":                                return	parser.ReadSingleOrganisationTag() as T;
				case	"Permissions":                                    return	parser.ReadSinglePermissions() as T;
				case	"Pipeline":                                       return	parser.ReadSinglePipeline() as T;
				case	"PipelineStage":                                  return	parser.ReadSinglePipelineStage() as T;
				case	"Project":                                        return	parser.ReadSingleProject() as T;
				case	"ProjectCategory":                                return	parser.ReadSingleProjectCategory() as T;
				case	"ProjectTag":                                     return	parser.ReadSingleProjectTag() as T;
				case	"ProjectWithBulkObject":                          return	parser.ReadSingleProjectWithBulkObject() as T;
				case	"PushNotificationDeviceSettings":                 return	parser.ReadSinglePushNotificationDeviceSettings() as T;
				case	"PushNotificationEnabledFlags":                   return	parser.ReadSinglePushNotificationEnabledFlags() as T;
				case	"PushNotificationSettings":                       return	parser.ReadSinglePushNotificationSettings() as T;
				case	"PushRegistration":                               return	parser.ReadSinglePushRegistration() as T;
				case	"PushRegistrationNotificationTypeSettings":       return	parser.ReadSinglePushRegistrationNotificationTypeSettings() as T;
				case	"Referral":                                       return	parser.ReadSingleReferral() as T;
				case	"Related":                                        return	parser.ReadSingleRelated() as T;
				case	"RelatedComment":                                 return	parser.ReadSingleRelatedComment() as T;
				case	"RelatedEmail":                                   return	parser.ReadSingleRelatedEmail() as T;
				case	"RelatedEntitySet":                               return	parser.ReadSingleRelatedEntitySet() as T;
				case	"RelatedEvent":                                   return	parser.ReadSingleRelatedEvent() as T;
				case	"RelatedFileAttachment":                          return	parser.ReadSingleRelatedFileAttachment() as T;
				case	"RelatedLead":                                    return	parser.ReadSingleRelatedLead() as T;
				case	"RelatedLink":                                    return	parser.ReadSingleRelatedLink() as T;
				case	"RelatedLookup":                                  return	parser.ReadSingleRelatedLookup() as T;
				case	"RelatedNote":                                    return	parser.ReadSingleRelatedNote() as T;
				case	"RelatedOpportunityLineItem":                     return	parser.ReadSingleRelatedOpportunityLineItem() as T;
				case	"RelatedQuotationLineItem":                       return	parser.ReadSingleRelatedQuotationLineItem() as T;
				case	"RelatedStageDuration":                           return	parser.ReadSingleRelatedStageDuration() as T;
				case	"RelatedStageHistory":                            return	parser.ReadSingleRelatedStageHistory() as T;
				case	"RelatedSystemAuditLog":                          return	parser.ReadSingleRelatedSystemAuditLog() as T;
				case	"RelatedTabInfo":                                 return	parser.ReadSingleRelatedTabInfo() as T;
				case	"RelatedTabSection":                              return	parser.ReadSingleRelatedTabSection() as T;
				case	"RelatedTask":                                    return	parser.ReadSingleRelatedTask() as T;
				case	"RelatedTicket":                                  return	parser.ReadSingleRelatedTicket() as T;
				case	"Relationship":                                   return	parser.ReadSingleRelationship() as T;
				case	"RequestResult":                                  return	parser.ReadSingleRequestResult() as T;
				case	"RestoreDelete":                                  return	parser.ReadSingleRestoreDelete() as T;
				case	"RichTextAdvancedMenuItem":                       return	parser.ReadSingleRichTextAdvancedMenuItem() as T;
				case	"S3Url":                                          return	parser.ReadSingleS3Url() as T;
				case	"ScreenLayoutMetadata":                           return	parser.ReadSingleScreenLayoutMetadata() as T;
				case	"ScreenLayoutRule":                               return	parser.ReadSingleScreenLayoutRule() as T;
				case	"ScreenLayoutRulePageAction":                     return	parser.ReadSingleScreenLayoutRulePageAction() as T;
				case	"ScreenRelatedSectionLayoutMetadata":             return	parser.ReadSingleScreenRelatedSectionLayoutMetadata() as T;
				case	"ScreenSectionLayoutMetadata":                    return	parser.ReadSingleScreenSectionLayoutMetadata() as T;
				case	"SecurityLog":                                    return	parser.ReadSingleSecurityLog() as T;
				case	"SortField":                                      return	parser.ReadSingleSortField() as T;
				case	"SupportMacro":                                   return	parser.ReadSingleSupportMacro() as T;
				case	"SystemAuditLogDetail":                           return	parser.ReadSingleSystemAuditLogDetail() as T;
				case	"SystemAuditLogField":                            return	parser.ReadSingleSystemAuditLogField() as T;
				case	"SystemAuditLogFieldValue":                       return	parser.ReadSingleSystemAuditLogFieldValue() as T;
				case	"Tags":                                           return	parser.ReadSingleTags() as T;
				// Matching is by name alone, so ReadSingle<T> for any class whose simple name is
				// Task lands here; only a T that the built object actually is survives the `as T`
				// cast, and any other T gets null.
				case	"Task":                                           return	parser.ReadSingleTask() as T;
				case	"TaskCategory":                                   return	parser.ReadSingleTaskCategory() as T;
				case	"TaskLink":                                       return	parser.ReadSingleTaskLink() as T;
				case	"Team":                                           return	parser.ReadSingleTeam() as T;
				case	"TeamLite":                                       return	parser.ReadSingleTeamLite() as T;
				case	"TeamMember":                                     return	parser.ReadSingleTeamMember() as T;
				case	"TicketComment":                                  return	parser.ReadSingleTicketComment() as T;
				case	"TicketCommentDetail":                            return	parser.ReadSingleTicketCommentDetail() as T;
				case	"TicketCsat":                                     return	parser.ReadSingleTicketCsat() as T;
				case	"TicketDetail":                                   return	parser.ReadSingleTicketDetail() as T;
				case	"TicketType":                                     return	parser.ReadSingleTicketType() as T;
				case	"User":                                           return	parser.ReadSingleUser() as T;
				case	"UserAnalyticsEvent":                             return	parser.ReadSingleUserAnalyticsEvent() as T;
				case	"UserAnalyticsEventBatch":                        return	parser.ReadSingleUserAnalyticsEventBatch() as T;
				case	"UserLite":                                       return	parser.ReadSingleUserLite() as T;
				case	"UserPermissions":                                return	parser.ReadSingleUserPermissions() as T;
				case	"ValidationResult":                               return	parser.ReadSingleValidationResult() as T;
				// Reached for any T whose simple name has no case above.
				default:
					// string.Format renders the Type through its ToString, which gives the
					// namespace-qualified name, so ReadSingle<string> fails with "Parser for
					// System.String is not implemented".
					throw new NotImplementedException(string.Format("Parser for {0} is not implemented", typeof(T)));
			}
		}


		
		/// <summary>
		/// Field callback for AccountFeatures. Given one JSON property name, it reads that
		/// property's value into x and returns true. For any other name it returns false without
		/// reading, and the caller decides what happens to the unread value.
		/// </summary>
		bool ReadFieldOfAccountFeatures (string field, AccountFeatures x)
		{
			// Spit out the field parsers 
			switch(field) 					{ 	
				// LEADS is the only property this callback consumes, read as a boolean.
				case "LEADS":	x.LEADS = ReadValueBoolean();	return true;
				// Names are matched exactly and case-sensitively, so "leads" or "Leads" would end
				// up here and return false.
				default:	return	false;
			};
		}   

		/// <summary>
		/// Reads one AccountFeatures at the parser's current position. It is also the nested reader
		/// for the FEATURES property of AccountInfo.
		/// </summary>
		public AccountFeatures ReadSingleAccountFeatures()
		{
			// The object starts empty and ReadAllFields fills it through the callback, so
			// properties absent from the JSON keep their constructor defaults.
			var x = new AccountFeatures();

			// Setup field readers
			ReadAllFields<AccountFeatures>(x, ReadFieldOfAccountFeatures);

			// Returned as read, without the InitializeApiResponse pass that AccountInfo and
			// AccountSettings receive.
			return x;
		}

		/// <summary>
		/// Reads a JSON array of AccountFeatures, applying the same field callback that
		/// ReadSingleAccountFeatures uses to every element.
		/// </summary>
		public List<AccountFeatures> ReadListOfAccountFeatures()
		{
			return	ReadList<AccountFeatures>(ReadFieldOfAccountFeatures);
		}
		
		/// <summary>
		/// Field callback for AccountInfo, with fourteen plain properties and six nested objects
		/// (FEATURES, SETTINGS, PERMISSIONS, REFERRAL, DEFAULT_ITEM_VISIBILITY_SETTINGS, USER).
		/// Each nested object is read by handing that type's ReadSingle method to ReadValueObject,
		/// so that type's own callback runs against this parser.
		/// </summary>
		bool ReadFieldOfAccountInfo (string field, AccountInfo x)
		{
			// Spit out the field parsers 
			switch(field) 					{ 	
				// Each case assigns straight into x. If ReadAllFields reports the same name twice,
				// the later value overwrites the earlier one.
				case "PLAN":	x.PLAN = ReadValueText();	return true;
				case "USER_ID":	x.USER_ID = ReadValueInt();	return true;
				case "NUM_ADMINS":	x.NUM_ADMINS = ReadValueInt();	return true;
				case "NUM_USERS":	x.NUM_USERS = ReadValueInt();	return true;
				// Counts and ids in this callback all go through the non-nullable ReadValueInt.
				case "NUM_SCANS_AVAILABLE":	x.NUM_SCANS_AVAILABLE = ReadValueInt();	return true;
				case "IS_TRIALING":	x.IS_TRIALING = ReadValueBoolean();	return true;
				case "GOOGLE_APPS":	x.GOOGLE_APPS = ReadValueBoolean();	return true;
				case "IS_OWNER":	x.IS_OWNER = ReadValueBoolean();	return true;
				case "IS_ADMIN":	x.IS_ADMIN = ReadValueBoolean();	return true;
				// Read with the non-nullable date reader, whereas ActivityItem's ACTIVITY_DATE_UTC
				// uses ReadValueDateNullable.
				case "ACCOUNT_CREATED_UTC":	x.ACCOUNT_CREATED_UTC = ReadValueDate();	return true;
				// ReadSingleAccountFeatures is passed as a method group, so the nested object is
				// parsed by the same instance that is reading the enclosing AccountInfo.
				case "FEATURES":	x.FEATURES = ReadValueObject<AccountFeatures>(ReadSingleAccountFeatures);	return true;
				// ReadSingleAccountSettings already runs InitializeApiResponse on the settings it
				// builds. ReadSingleAccountInfo then walks SETTINGS a second time through
				// InitializeApiResponse(AccountInfo).
				case "SETTINGS":	x.SETTINGS = ReadValueObject<AccountSettings>(ReadSingleAccountSettings);	return true;
				case "INSTANCE_NAME":	x.INSTANCE_NAME = ReadValueText();	return true;
				case "GOOGLE_APPS_DOMAIN_NAME":	x.GOOGLE_APPS_DOMAIN_NAME = ReadValueText();	return true;
				// PERMISSIONS is one of the two nested values that
				// InitializeApiResponse(AccountInfo) visits after the whole object is read.
				case "PERMISSIONS":	x.PERMISSIONS = ReadValueObject<Permissions>(ReadSinglePermissions);	return true;
				case "HAS_LEAD_ASSIGNMENT_RULES":	x.HAS_LEAD_ASSIGNMENT_RULES = ReadValueBoolean();	return true;
				case "REFERRAL":	x.REFERRAL = ReadValueObject<Referral>(ReadSingleReferral);	return true;
				case "DEFAULT_ITEM_VISIBILITY_SETTINGS":	x.DEFAULT_ITEM_VISIBILITY_SETTINGS = ReadValueObject<DefaultItemVisibilitySettings>(ReadSingleDefaultItemVisibilitySettings);	return true;
				case "INSTANCE_ID":	x.INSTANCE_ID = ReadValueInt();	return true;
				// USER reuses the User reader, so the nested user is parsed by the same callback
				// as a standalone ReadSingle<User> call.
				case "USER":	x.USER = ReadValueObject<User>(ReadSingleUser);	return true;
				// Unknown names return false. The twenty properties above are the only ones this
				// callback consumes.
				default:	return	false;
			};
		}   

		/// <summary>
		/// Reads one AccountInfo, then runs its post-read pass. This is what
		/// ReadSingle&lt;AccountInfo&gt; returns.
		/// </summary>
		public AccountInfo ReadSingleAccountInfo()
		{
			// x must exist before ReadAllFields runs, because the callback writes into it rather
			// than returning values.
			var x = new AccountInfo();

			// Setup field readers
			ReadAllFields<AccountInfo>(x, ReadFieldOfAccountInfo);


			// Must come after ReadAllFields, because SETTINGS and PERMISSIONS are only set once
			// their properties have been read. The pass skips whichever of them is still null.
			InitializeApiResponse(x);

			return x;
		}

		/// <summary>
		/// List counterpart of ReadSingleAccountInfo. ReadList builds the elements with the same
		/// callback, and the loop then gives each element the post-read pass that the single reader
		/// applies.
		/// </summary>
		public List<AccountInfo> ReadListOfAccountInfo()
		{
			var xs = ReadList<AccountInfo>(ReadFieldOfAccountInfo);
			
			// The guard passes a null result from ReadList back to the caller instead of iterating
			// it. An empty list just skips the loop.
			if(xs != null)
			{
				// The pass runs only after the whole array has been read, one element at a time,
				// in list order.
				foreach(var x in xs)
					InitializeApiResponse(x);
			}
			
			return	xs;
		}
		
		/// <summary>
		/// Post-read pass for AccountInfo. It forwards to the overloads for its SETTINGS and
		/// PERMISSIONS values and checks each for null, so a missing property is skipped rather
		/// than dereferenced. The static type of xx decides which InitializeApiResponse overload
		/// runs.
		/// </summary>
		static void InitializeApiResponse (AccountInfo x)
		{
			{	var xx	= x.SETTINGS;	if (xx!=null)	InitializeApiResponse(xx);	}
			{	var xx	= x.PERMISSIONS;	if (xx!=null)	InitializeApiResponse(xx);	}
		}

		/// <summary>
		/// Field callback for AccountSettings. PUSH_NOTIFICATION_SETTINGS and DEFAULT_APP_METADATA
		/// are parsed as nested objects through their own ReadSingle readers.
		/// </summary>
		bool ReadFieldOfAccountSettings (string field, AccountSettings x)
		{
			// Spit out the field parsers 
			switch(field) 					{ 	
				// Read with ReadValueInt, like AVAILABLE_APP_COUNT below.
				case "TASK_FIRST_WEEK_OF_YEAR":	x.TASK_FIRST_WEEK_OF_YEAR = ReadValueInt();	return true;
				case "TASK_SET_REMINDERS_ON_DUE_DATE":	x.TASK_SET_REMINDERS_ON_DUE_DATE = ReadValueBoolean();	return true;
				// Uses ReadValueIntNullable, unlike TASK_FIRST_WEEK_OF_YEAR and
				// AVAILABLE_APP_COUNT, which use ReadValueInt.
				case "TASK_DEFAULT_REMINDER_MINS_SINCE_MIDNIGHT":	x.TASK_DEFAULT_REMINDER_MINS_SINCE_MIDNIGHT = ReadValueIntNullable();	return true;
				case "DEFAULT_ADDRESS_COUNTRY":	x.DEFAULT_ADDRESS_COUNTRY = ReadValueText();	return true;
				// This nested value is the one InitializeApiResponse(AccountSettings) visits after
				// reading.
				case "PUSH_NOTIFICATION_SETTINGS":	x.PUSH_NOTIFICATION_SETTINGS = ReadValueObject<PushNotificationSettings>(ReadSinglePushNotificationSettings);	return true;
				case "HAS_ENABLED_SMTP_SETTINGS":	x.HAS_ENABLED_SMTP_SETTINGS = ReadValueBoolean();	return true;
				case "TICKET_DEFAULT_COMMENT_IS_INTERNAL_NOTE":	x.TICKET_DEFAULT_COMMENT_IS_INTERNAL_NOTE = ReadValueBoolean();	return true;
				// DEFAULT_APP_METADATA is parsed here but is not included in the post-read pass
				// below.
				case "DEFAULT_APP_METADATA":	x.DEFAULT_APP_METADATA = ReadValueObject<AppMetadata>(ReadSingleAppMetadata);	return true;
				case "AVAILABLE_APP_COUNT":	x.AVAILABLE_APP_COUNT = ReadValueInt();	return true;
				default:	return	false;
			};
		}   

		/// <summary>
		/// Reads one AccountSettings and runs its post-read pass. It is called directly through
		/// ReadSingle&lt;AccountSettings&gt; and also as the nested reader for
		/// AccountInfo.SETTINGS.
		/// </summary>
		public AccountSettings ReadSingleAccountSettings()
		{
			var x = new AccountSettings();

			// Setup field readers
			ReadAllFields<AccountSettings>(x, ReadFieldOfAccountSettings);


			// Runs after all fields are read, so PUSH_NOTIFICATION_SETTINGS is already populated
			// when it is visited.
			InitializeApiResponse(x);

			return x;
		}

		/// <summary>
		/// Same shape as ReadListOfAccountInfo: read every element, then give each one the
		/// post-read pass. A null list is passed through unchanged.
		/// </summary>
		public List<AccountSettings> ReadListOfAccountSettings()
		{
			var xs = ReadList<AccountSettings>(ReadFieldOfAccountSettings);
			
			if(xs != null)
			{
				foreach(var x in xs)
					InitializeApiResponse(x);
			}
			
			return	xs;
		}
		
		/// <summary>
		/// Post-read pass for AccountSettings. It visits only PUSH_NOTIFICATION_SETTINGS, skips it
		/// when null, and leaves the other properties as they were read.
		/// </summary>
		static void InitializeApiResponse (AccountSettings x)
		{
			{	var xx	= x.PUSH_NOTIFICATION_SETTINGS;	if (xx!=null)	InitializeApiResponse(xx);	}
		}

		/// <summary>
		/// Field callback for ActivityAddOption, with a record type string and a CAN_ADD flag.
		/// </summary>
		bool ReadFieldOfActivityAddOption (string field, ActivityAddOption x)
		{
			// Spit out the field parsers 
			switch(field) 					{ 	
				// RECORD_TYPE is stored as raw text; this callback does not check it against any
				// set of values.
				case "RECORD_TYPE":	x.RECORD_TYPE = ReadValueText();	return true;
				case "CAN_ADD":	x.CAN_ADD = ReadValueBoolean();	return true;
				default:	return	false;
			};
		}   

		/// <summary>
		/// Builds and returns the object as read; there is no post-read pass for this type.
		/// </summary>
		public ActivityAddOption ReadSingleActivityAddOption()
		{
			var x = new ActivityAddOption();

			// Setup field readers
			ReadAllFields<ActivityAddOption>(x, ReadFieldOfActivityAddOption);

			return x;
		}

		/// <summary>
		/// A direct ReadList call, because elements of this type need no follow-up pass.
		/// </summary>
		public List<ActivityAddOption> ReadListOfActivityAddOption()
		{
			return	ReadList<ActivityAddOption>(ReadFieldOfActivityAddOption);
		}

		/// <summary>
		/// Field callback for ActivityAssignment. ACTIVITY_ID uses a non-nullable long reader,
		/// while the user and team ids use nullable readers.
		/// </summary>
		bool ReadFieldOfActivityAssignment (string field, ActivityAssignment x)
		{
			// Spit out the field parsers 
			switch(field) 					{ 	
				case "ACTIVITY_ID":	x.ACTIVITY_ID = ReadValueLong();	return true;
				// Widths differ: the user id is read as int, while the activity and team ids are
				// read as long.
				case "RESPONSIBLE_USER_ID":	x.RESPONSIBLE_USER_ID = ReadValueIntNullable();	return true;
				case "ASSIGNED_TEAM_ID":	x.ASSIGNED_TEAM_ID = ReadValueLongNullable();	return true;
				default:	return	false;
			};
		}   

		/// <summary>
		/// Returned exactly as ReadAllFields left it.
		/// </summary>
		public ActivityAssignment ReadSingleActivityAssignment()
		{
			var x = new ActivityAssignment();

			// Setup field readers
			ReadAllFields<ActivityAssignment>(x, ReadFieldOfActivityAssignment);

			return x;
		}

		public List<ActivityAssignment> ReadListOfActivityAssignment()
		{
			return	ReadList<ActivityAssignment>(ReadFieldOfActivityAssignment);
		}
		
		/// <summary>
		/// Field callback for ActivityDate: ACTIVITY_ID as a long and DATE through the non-nullable
		/// date reader.
		/// </summary>
		bool ReadFieldOfActivityDate (string field, ActivityDate x)
		{
			// Spit out the field parsers 
			switch(field) 					{ 	
				// Read as long, the same width ActivityAssignment uses for its ACTIVITY_ID.
				case "ACTIVITY_ID":	x.ACTIVITY_ID = ReadValueLong();	return true;
				case "DATE":	x.DATE = ReadValueDate();	return true;
				default:	return	false;
			};
		}   

		/// <summary>
		/// Built and returned with no post-read pass, like the other Activity readers.
		/// </summary>
		public ActivityDate ReadSingleActivityDate()
		{
			var x = new ActivityDate();

			// Setup field readers
			ReadAllFields<ActivityDate>(x, ReadFieldOfActivityDate);

			return x;
		}

		public List<ActivityDate> ReadListOfActivityDate()
		{
			return	ReadList<ActivityDate>(ReadFieldOfActivityDate);
		}
		
		/// <summary>
		/// Field callback for ActivityItem. Most values are plain text or booleans, but
		/// ACTIVITY_DATE_UTC and ALL_DAY go through nullable readers.
		/// </summary>
		bool ReadFieldOfActivityItem (string field, ActivityItem x)
		{
			// Spit out the field parsers 
			switch(field) 					{ 	
				// RECORD_ID is read as long, matching the width of the activity ids above.
				case "RECORD_ID":	x.RECORD_ID = ReadValueLong();	return true;
				case "RECORD_TYPE":	x.RECORD_TYPE = ReadValueText();	return true;
				case "CAN_EDIT":	x.CAN_EDIT = ReadValueBoolean();	return true;
				case "CAN_DELETE":	x.CAN_DELETE = ReadValueBoolean();	return true;
				case "TITLE":	x.TITLE = ReadValueText();	return true;
				case "SUBTITLE":	x.SUBTITLE = ReadValueText();	return true;
				case "USER_OR_TEAM":	x.USER_OR_TEAM = ReadValueText();	return true;
				case "ACTIVITY_COMPLETED":	x.ACTIVITY_COMPLETED = ReadValueBoolean();	return true;
				// Read with ReadValueDateNullable, while ACTIVITY_COMPLETED just above uses the
				// non-nullable boolean reader.
				case "ACTIVITY_DATE_UTC":	x.ACTIVITY_DATE_UTC = ReadValueDateNullable();	return true;
				// ALL_DAY is the only boolean in this callback read with the nullable reader;
				// CAN_EDIT, CAN_DELETE and ACTIVITY_COMPLETED use ReadValueBoolean.
				case "ALL_DAY":	x.ALL_DAY = ReadValueBooleanNullable();	return true;
				default:	return	false;
			};
		}   

		/// <summary>
		/// Reads one ActivityItem; this is the target of the ActivityItem case in
		/// ReadSingle&lt;T&gt;.
		/// </summary>
		public ActivityItem ReadSingleActivityItem()
		{
			var x = new ActivityItem();

			// Setup field readers
			ReadAllFields<ActivityItem>(x, ReadFieldOfActivityItem);

			// Returned as read, with no post-read pass.
			return x;
		}
		
	}
}
