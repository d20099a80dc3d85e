/*
 * Turns a JSON string into a typed List<T>. It uses the simple name of T to pick one of the
 * parser's per-type ReadListOf methods, then converts that method's result to List<T>. ReadList is
 * the static entry point: it builds its own AlrivanJsonParsers over the text, dispatches on the
 * name, and returns a new list, so callers never handle a parser instance. A type that no case
 * names ends in NotImplementedException. Supporting a new type needs both a ReadListOf method on
 * the parser and a case here, because neither one alone makes ReadList<T> work for it.
 */
using NorvoNo.Reference;
using NorvoNo;
using NorvoNo.BL;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Serialization;

namespace NorvoNo.JSON
{
	public partial class AlrivanJsonParsers : JsonParserBase
	{
        /// <summary>
        /// Generic entry point for list parsing: the caller picks the element type through T, and
        /// the method maps that choice onto a type-specific reader at run time rather than through
        /// overloads. The class constraint keeps value types out at compile time, so
        /// ReadList&lt;int&gt; does not compile. Every path that returns gives a newly built
        /// List&lt;T&gt;. Empty, null or malformed text gets no handling of its own here, so its
        /// outcome depends on the parser constructor and on the chosen ReadListOf method.
        /// </summary>
        public static List<T> ReadList<T>(string json) where T : class
        {
            // Only t.Name is used below: the simple name, without namespace or generic arguments.
            // For ReadList<Contact> it is "Contact". For a generic type such as List<Contact> it
            // is "List`1", which no case names, so that call reaches the default branch. Two
            // classes with the same simple name in different namespaces land on the same case.
            var t = typeof(T);
            // Each call builds its own parser over the given string, so no parser instance is
            // shared between calls through this method. The constructor runs before T is checked.
            // If the constructor rejects the text, that exception surfaces first, even when T is
            // unsupported and the default branch would otherwise throw.
            var reader = new AlrivanJsonParsers(json);
            // Each nameof yields a compile-time string constant, so this is an exact,
            // case-sensitive string switch. The compiler rejects duplicate labels, so each name
            // maps to exactly one reader. Matching is on the whole string: "ContactDate" never
            // matches the "Contact" case, and the order of the cases has no effect on which branch
            // runs.
            switch (t.Name) {
			
                // Every case follows the same pattern: call the ReadListOf method named after the
                // type, then Cast<T>() and ToList(). Cast<T> converts no values; it only checks
                // that each element is a T. For ReadList<AccountFeatures>, the AccountFeatures
                // items pass through unchanged, and ToList puts those same object references into
                // a new list that the caller owns.
                case nameof(AccountFeatures): return reader.ReadListOfAccountFeatures().Cast<T>().ToList();
			
                case nameof(AccountInfo): return reader.ReadListOfAccountInfo().Cast<T>().ToList();
			
                case nameof(AccountSettings): return reader.ReadListOfAccountSettings().Cast<T>().ToList();
			
                case nameof(ActivityAddOption): return reader.ReadListOfActivityAddOption().Cast<T>().ToList();
			
                case nameof(ActivityAssignment): return reader.ReadListOfActivityAssignment().Cast<T>().ToList();
			
                case nameof(ActivityDate): return reader.ReadListOfActivityDate().Cast<T>().ToList();
			
                case nameof(ActivityItem): return reader.ReadListOfActivityItem().Cast<T>().ToList();
			
                case nameof(ActivitySet): return reader.ReadListOfActivitySet().Cast<T>().ToList();
			
                case nameof(ActivitySetActivity): return reader.ReadListOfActivitySetActivity().Cast<T>().ToList();
			
                case nameof(ActivitySetAssignment): return reader.ReadListOfActivitySetAssignment().Cast<T>().ToList();
			
                case nameof(ActivityTabInfo): return reader.ReadListOfActivityTabInfo().Cast<T>().ToList();
			
                case nameof(ActivityTabSection): return reader.ReadListOfActivityTabSection().Cast<T>().ToList();
			
                case nameof(ApplyMacroResult): return reader.ReadListOfApplyMacroResult().Cast<T>().ToList();
			
                case nameof(AppMetadata): return reader.ReadListOfAppMetadata().Cast<T>().ToList();
			
                case nameof(AutoFollowSettings): return reader.ReadListOfAutoFollowSettings().Cast<T>().ToList();
			
                case nameof(BulkActionMenuItem): return reader.ReadListOfBulkActionMenuItem().Cast<T>().ToList();
			
                case nameof(BulkApplyMacro): return reader.ReadListOfBulkApplyMacro().Cast<T>().ToList();
			
                case nameof(BulkEdit): return reader.ReadListOfBulkEdit().Cast<T>().ToList();
			
                case nameof(BulkObject): return reader.ReadListOfBulkObject().Cast<T>().ToList();
			
                // Each case returns directly, as C# requires because a case section may not fall
                // through into the next. A matched type therefore never reaches the throw in the
                // default branch, and nothing after the switch runs.
                case nameof(CalendarEventLite): return reader.ReadListOfCalendarEventLite().Cast<T>().ToList();
			
                case nameof(CalendarItems): return reader.ReadListOfCalendarItems().Cast<T>().ToList();
			
                case nameof(CalendarMilestoneLite): return reader.ReadListOfCalendarMilestoneLite().Cast<T>().ToList();
			
                case nameof(CalendarStatistics): return reader.ReadListOfCalendarStatistics().Cast<T>().ToList();
			
                case nameof(CalendarTaskLite): return reader.ReadListOfCalendarTaskLite().Cast<T>().ToList();
			
                case nameof(CheckRecords): return reader.ReadListOfCheckRecords().Cast<T>().ToList();
			
                case nameof(CloudFileAttachment): return reader.ReadListOfCloudFileAttachment().Cast<T>().ToList();
			
                case nameof(Comment): return reader.ReadListOfComment().Cast<T>().ToList();
			
                case nameof(CompositeRecordKey): return reader.ReadListOfCompositeRecordKey().Cast<T>().ToList();
			
                // Worked trace for ReadList<Contact>(json): t.Name is "Contact", this case
                // matches, and ReadListOfContact parses the text. Cast<Contact> yields the same
                // objects and ToList returns them as a List<Contact>. The earlier case for
                // ContactDate and the later ones for ContactImport, ContactLink and ContactTag are
                // never considered, because matching is by the exact full name.
                case nameof(Contact): return reader.ReadListOfContact().Cast<T>().ToList();
			
                case nameof(ContactDate): return reader.ReadListOfContactDate().Cast<T>().ToList();
			
                case nameof(ContactImport): return reader.ReadListOfContactImport().Cast<T>().ToList();
			
                case nameof(ContactLink): return reader.ReadListOfContactLink().Cast<T>().ToList();
			
                case nameof(ContactTag): return reader.ReadListOfContactTag().Cast<T>().ToList();
			
                case nameof(Country): return reader.ReadListOfCountry().Cast<T>().ToList();
			
                case nameof(Currency): return reader.ReadListOfCurrency().Cast<T>().ToList();
			
                case nameof(CustomAppDefinition): return reader.ReadListOfCustomAppDefinition().Cast<T>().ToList();
			
                case nameof(CustomAppEntityDefinition): return reader.ReadListOfCustomAppEntityDefinition().Cast<T>().ToList();
			
                case nameof(CustomButton): return reader.ReadListOfCustomButton().Cast<T>().ToList();
			
                case nameof(DateToRemember): return reader.ReadListOfDateToRemember().Cast<T>().ToList();
			
                case nameof(DefaultItemVisibilitySettings): return reader.ReadListOfDefaultItemVisibilitySettings().Cast<T>().ToList();
			
                case nameof(Detail): return reader.ReadListOfDetail().Cast<T>().ToList();
			
                case nameof(DetailHeaderInfo): return reader.ReadListOfDetailHeaderInfo().Cast<T>().ToList();
			
                case nameof(DetailTabInfo): return reader.ReadListOfDetailTabInfo().Cast<T>().ToList();
			
                case nameof(DocumentTemplate): return reader.ReadListOfDocumentTemplate().Cast<T>().ToList();
			
                case nameof(DropdownOption): return reader.ReadListOfDropdownOption().Cast<T>().ToList();
			
                case nameof(Edit): return reader.ReadListOfEdit().Cast<T>().ToList();
			
                case nameof(EditField): return reader.ReadListOfEditField().Cast<T>().ToList();
			
                case nameof(Email): return reader.ReadListOfEmail().Cast<T>().ToList();
			
                case nameof(EmailCompose): return reader.ReadListOfEmailCompose().Cast<T>().ToList();
			
                case nameof(EmailLink): return reader.ReadListOfEmailLink().Cast<T>().ToList();
			
                case nameof(EmailPreviewMessage): return reader.ReadListOfEmailPreviewMessage().Cast<T>().ToList();
			
                case nameof(EmailRecipient): return reader.ReadListOfEmailRecipient().Cast<T>().ToList();
			
                case nameof(EmailSchedule): return reader.ReadListOfEmailSchedule().Cast<T>().ToList();
			
                case nameof(EmailTag): return reader.ReadListOfEmailTag().Cast<T>().ToList();
			
                case nameof(EmailTemplate): return reader.ReadListOfEmailTemplate().Cast<T>().ToList();
			
                case nameof(EmailTemplateFileAttachment): return reader.ReadListOfEmailTemplateFileAttachment().Cast<T>().ToList();
			
                case nameof(EmailTemplateGroup): return reader.ReadListOfEmailTemplateGroup().Cast<T>().ToList();
			
                // A class derived from Entity has its own simple name, so ReadList of that
                // subclass does not reach this case. It falls to the default branch unless it has
                // a case of its own, even if the Entity reader could parse its JSON.
                case nameof(Entity): return reader.ReadListOfEntity().Cast<T>().ToList();
			
                case nameof(EntityActionMenuItem): return reader.ReadListOfEntityActionMenuItem().Cast<T>().ToList();
			
                case nameof(EntityField): return reader.ReadListOfEntityField().Cast<T>().ToList();
			
                case nameof(EntityFieldDefinition): return reader.ReadListOfEntityFieldDefinition().Cast<T>().ToList();
			
                case nameof(EntityFieldDependency): return reader.ReadListOfEntityFieldDependency().Cast<T>().ToList();
			
                case nameof(EntityFieldOptionsFilter): return reader.ReadListOfEntityFieldOptionsFilter().Cast<T>().ToList();
			
                case nameof(EntityFieldSubvalue): return reader.ReadListOfEntityFieldSubvalue().Cast<T>().ToList();
			
                case nameof(EntityPricebook): return reader.ReadListOfEntityPricebook().Cast<T>().ToList();
			
                case nameof(EntityRenderItem): return reader.ReadListOfEntityRenderItem().Cast<T>().ToList();
			
                case nameof(EntityRenderItemDefinition): return reader.ReadListOfEntityRenderItemDefinition().Cast<T>().ToList();
			
                case nameof(EntitySection): return reader.ReadListOfEntitySection().Cast<T>().ToList();
			
                case nameof(EntitySectionDefinition): return reader.ReadListOfEntitySectionDefinition().Cast<T>().ToList();
			
                case nameof(EntityValidation): return reader.ReadListOfEntityValidation().Cast<T>().ToList();
			
                case nameof(Event): return reader.ReadListOfEvent().Cast<T>().ToList();
			
                case nameof(EventLink): return reader.ReadListOfEventLink().Cast<T>().ToList();
			
                case nameof(Feedback): return reader.ReadListOfFeedback().Cast<T>().ToList();
			
                case nameof(Field): return reader.ReadListOfField().Cast<T>().ToList();
			
                case nameof(FieldChildLayoutMetadata): return reader.ReadListOfFieldChildLayoutMetadata().Cast<T>().ToList();
			
                case nameof(FieldLayoutMetadata): return reader.ReadListOfFieldLayoutMetadata().Cast<T>().ToList();
			
                // If a ReadListOf method returned null, Cast<T> would throw ArgumentNullException
                // rather than yield an empty list. Empty results therefore have to come back from
                // the reader as an empty sequence to become an empty List<T>.
                case nameof(FieldValue): return reader.ReadListOfFieldValue().Cast<T>().ToList();
			
                case nameof(FileAttachment): return reader.ReadListOfFileAttachment().Cast<T>().ToList();
			
                case nameof(FileAttachmentUrl): return reader.ReadListOfFileAttachmentUrl().Cast<T>().ToList();
			
                case nameof(FileCategory): return reader.ReadListOfFileCategory().Cast<T>().ToList();
			
                case nameof(Filter): return reader.ReadListOfFilter().Cast<T>().ToList();
			
                case nameof(FilterField): return reader.ReadListOfFilterField().Cast<T>().ToList();
			
                case nameof(FilterView): return reader.ReadListOfFilterView().Cast<T>().ToList();
			
                case nameof(FilterViewGroup): return reader.ReadListOfFilterViewGroup().Cast<T>().ToList();
			
                case nameof(FilterViewOptions): return reader.ReadListOfFilterViewOptions().Cast<T>().ToList();
			
                case nameof(Follow): return reader.ReadListOfFollow().Cast<T>().ToList();
			
                case nameof(FollowStatus): return reader.ReadListOfFollowStatus().Cast<T>().ToList();
			
                case nameof(GenerateMergeDocument): return reader.ReadListOfGenerateMergeDocument().Cast<T>().ToList();
			
                case nameof(GetNotificationsResponse): return reader.ReadListOfGetNotificationsResponse().Cast<T>().ToList();
			
                case nameof(GoogleDriveFileAttachment): return reader.ReadListOfGoogleDriveFileAttachment().Cast<T>().ToList();
			
                case nameof(HeaderMessage): return reader.ReadListOfHeaderMessage().Cast<T>().ToList();
			
                case nameof(IconValue): return reader.ReadListOfIconValue().Cast<T>().ToList();
			
                case nameof(ImportLimit): return reader.ReadListOfImportLimit().Cast<T>().ToList();
			
                case nameof(IncrementalUpdateStats): return reader.ReadListOfIncrementalUpdateStats().Cast<T>().ToList();
			
                case nameof(KeyValue): return reader.ReadListOfKeyValue().Cast<T>().ToList();
			
                case nameof(Lead): return reader.ReadListOfLead().Cast<T>().ToList();
			
                case nameof(LeadConversion): return reader.ReadListOfLeadConversion().Cast<T>().ToList();
			
                case nameof(LeadConversionResult): return reader.ReadListOfLeadConversionResult().Cast<T>().ToList();
			
                case nameof(LeadImport): return reader.ReadListOfLeadImport().Cast<T>().ToList();
			
                case nameof(LeadSource): return reader.ReadListOfLeadSource().Cast<T>().ToList();
			
                case nameof(LeadStatus): return reader.ReadListOfLeadStatus().Cast<T>().ToList();
			
                case nameof(LeadTag): return reader.ReadListOfLeadTag().Cast<T>().ToList();
			
                case nameof(Link): return reader.ReadListOfLink().Cast<T>().ToList();
			
                case nameof(ListHeader): return reader.ReadListOfListHeader().Cast<T>().ToList();
			
                case nameof(ListHeaderGroup): return reader.ReadListOfListHeaderGroup().Cast<T>().ToList();
			
                case nameof(LookupEntityFieldDefinition): return reader.ReadListOfLookupEntityFieldDefinition().Cast<T>().ToList();
			
                case nameof(MacroFields): return reader.ReadListOfMacroFields().Cast<T>().ToList();
			
                case nameof(Milestone): return reader.ReadListOfMilestone().Cast<T>().ToList();
			
                case nameof(MilestoneAddOption): return reader.ReadListOfMilestoneAddOption().Cast<T>().ToList();
			
                case nameof(MilestoneItem): return reader.ReadListOfMilestoneItem().Cast<T>().ToList();
			
                case nameof(MilestoneTabInfo): return reader.ReadListOfMilestoneTabInfo().Cast<T>().ToList();
			
                case nameof(MilestoneTabSection): return reader.ReadListOfMilestoneTabSection().Cast<T>().ToList();
			
                case nameof(NavigationMenuItem): return reader.ReadListOfNavigationMenuItem().Cast<T>().ToList();
			
                case nameof(Note): return reader.ReadListOfNote().Cast<T>().ToList();
			
                case nameof(NoteLink): return reader.ReadListOfNoteLink().Cast<T>().ToList();
			
                case nameof(Notification): return reader.ReadListOfNotification().Cast<T>().ToList();
			
                case nameof(NumericRange): return reader.ReadListOfNumericRange().Cast<T>().ToList();
			
                case nameof(ObjectPermissions): return reader.ReadListOfObjectPermissions().Cast<T>().ToList();
			
                // The reader is chosen only by the element type the caller names, never by looking
                // at the JSON. Reading the same text as Opportunity or as
                // OpportunityWithBulkObject runs two different readers, each with its own case
                // below.
                case nameof(Opportunity): return reader.ReadListOfOpportunity().Cast<T>().ToList();
			
                case nameof(OpportunityCategory): return reader.ReadListOfOpportunityCategory().Cast<T>().ToList();
			
                case nameof(OpportunityConversion): return reader.ReadListOfOpportunityConversion().Cast<T>().ToList();
			
                case nameof(OpportunityConversionResult): return reader.ReadListOfOpportunityConversionResult().Cast<T>().ToList();
			
                case nameof(OpportunityStateReason): return reader.ReadListOfOpportunityStateReason().Cast<T>().ToList();
			
                case nameof(OpportunityTag): return reader.ReadListOfOpportunityTag().Cast<T>().ToList();
			
                case nameof(OpportunityWithBulkObject): return reader.ReadListOfOpportunityWithBulkObject().Cast<T>().ToList();
			
                case nameof(Organisation): return reader.ReadListOfOrganisation().Cast<T>().ToList();
			
                case nameof(OrganisationDate): return reader.ReadListOfOrganisationDate().Cast<T>().ToList();
			
                case nameof(OrganisationEmailDomain): return reader.ReadListOfOrganisationEmailDomain().Cast<T>().ToList();
			
                case nameof(OrganisationLink): return reader.ReadListOfOrganisationLink().Cast<T>().ToList();
			
                case nameof(OrganisationTag): return reader.ReadListOfOrganisationTag().Cast<T>().ToList();
			
                case nameof(Permissions): return reader.ReadListOfPermissions().Cast<T>().ToList();
			
                case nameof(Pipeline): return reader.ReadListOfPipeline().Cast<T>().ToList();
			
                case nameof(PipelineStage): return reader.ReadListOfPipelineStage().Cast<T>().ToList();
			
                case nameof(Project): return reader.ReadListOfProject().Cast<T>().ToList();
			
                case nameof(ProjectCategory): return reader.ReadListOfProjectCategory().Cast<T>().ToList();
			
                case nameof(ProjectTag): return reader.ReadListOfProjectTag().Cast<T>().ToList();
			
                case nameof(ProjectWithBulkObject): return reader.ReadListOfProjectWithBulkObject().Cast<T>().ToList();
			
                case nameof(PushNotificationDeviceSettings): return reader.ReadListOfPushNotificationDeviceSettings().Cast<T>().ToList();
			
                case nameof(PushNotificationEnabledFlags): return reader.ReadListOfPushNotificationEnabledFlags().Cast<T>().ToList();
			
                case nameof(PushNotificationSettings): return reader.ReadListOfPushNotificationSettings().Cast<T>().ToList();
			
                case nameof(PushRegistration): return reader.ReadListOfPushRegistration().Cast<T>().ToList();
			
                case nameof(PushRegistrationNotificationTypeSettings): return reader.ReadListOfPushRegistrationNotificationTypeSettings().Cast<T>().ToList();
			
                case nameof(Referral): return reader.ReadListOfReferral().Cast<T>().ToList();
			
                // The Related family below has one case per element type. Asking for RelatedNote
                // runs only ReadListOfRelatedNote, and the result holds no RelatedTask or
                // RelatedEmail items, since Cast<T> admits only elements of the requested type.
                case nameof(Related): return reader.ReadListOfRelated().Cast<T>().ToList();
			
                case nameof(RelatedComment): return reader.ReadListOfRelatedComment().Cast<T>().ToList();
			
                case nameof(RelatedEmail): return reader.ReadListOfRelatedEmail().Cast<T>().ToList();
			
                case nameof(RelatedEntitySet): return reader.ReadListOfRelatedEntitySet().Cast<T>().ToList();
			
                case nameof(RelatedEvent): return reader.ReadListOfRelatedEvent().Cast<T>().ToList();
			
                case nameof(RelatedFileAttachment): return reader.ReadListOfRelatedFileAttachment().Cast<T>().ToList();
			
                case nameof(RelatedLead): return reader.ReadListOfRelatedLead().Cast<T>().ToList();
			
                case nameof(RelatedLink): return reader.ReadListOfRelatedLink().Cast<T>().ToList();
			
                case nameof(RelatedLookup): return reader.ReadListOfRelatedLookup().Cast<T>().ToList();
			
                case nameof(RelatedNote): return reader.ReadListOfRelatedNote().Cast<T>().ToList();
			
                case nameof(RelatedOpportunityLineItem): return reader.ReadListOfRelatedOpportunityLineItem().Cast<T>().ToList();
			
                case nameof(RelatedQuotationLineItem): return reader.ReadListOfRelatedQuotationLineItem().Cast<T>().ToList();
			
                case nameof(RelatedStageDuration): return reader.ReadListOfRelatedStageDuration().Cast<T>().ToList();
			
                case nameof(RelatedStageHistory): return reader.ReadListOfRelatedStageHistory().Cast<T>().ToList();
			
                case nameof(RelatedSystemAuditLog): return reader.ReadListOfRelatedSystemAuditLog().Cast<T>().ToList();
			
                case nameof(RelatedTabInfo): return reader.ReadListOfRelatedTabInfo().Cast<T>().ToList();
			
                case nameof(RelatedTabSection): return reader.ReadListOfRelatedTabSection().Cast<T>().ToList();
			
                case nameof(RelatedTask): return reader.ReadListOfRelatedTask().Cast<T>().ToList();
			
                case nameof(RelatedTicket): return reader.ReadListOfRelatedTicket().Cast<T>().ToList();
			
                case nameof(Relationship): return reader.ReadListOfRelationship().Cast<T>().ToList();
			
                case nameof(RequestResult): return reader.ReadListOfRequestResult().Cast<T>().ToList();
			
                case nameof(RestoreDelete): return reader.ReadListOfRestoreDelete().Cast<T>().ToList();
			
                case nameof(RichTextAdvancedMenuItem): return reader.ReadListOfRichTextAdvancedMenuItem().Cast<T>().ToList();
			
                // A name that begins with a digit-bearing prefix, as S3Url does, still matches
                // only by exact string equality. Here ReadList<S3Url> produces t.Name "S3Url" and
                // selects this case.
                case nameof(S3Url): return reader.ReadListOfS3Url().Cast<T>().ToList();
			
                case nameof(ScreenLayoutMetadata): return reader.ReadListOfScreenLayoutMetadata().Cast<T>().ToList();
			
                case nameof(ScreenLayoutRule): return reader.ReadListOfScreenLayoutRule().Cast<T>().ToList();
			
                case nameof(ScreenLayoutRulePageAction): return reader.ReadListOfScreenLayoutRulePageAction().Cast<T>().ToList();
			
                case nameof(ScreenRelatedSectionLayoutMetadata): return reader.ReadListOfScreenRelatedSectionLayoutMetadata().Cast<T>().ToList();
			
                case nameof(ScreenSectionLayoutMetadata): return reader.ReadListOfScreenSectionLayoutMetadata().Cast<T>().ToList();
			
                case nameof(SecurityLog): return reader.ReadListOfSecurityLog().Cast<T>().ToList();
			
                case nameof(SortField): return reader.ReadListOfSortField().Cast<T>().ToList();
			
                case nameof(SupportMacro): return reader.ReadListOfSupportMacro().Cast<T>().ToList();
			
                case nameof(SystemAuditLogDetail): return reader.ReadListOfSystemAuditLogDetail().Cast<T>().ToList();
			
                case nameof(SystemAuditLogField): return reader.ReadListOfSystemAuditLogField().Cast<T>().ToList();
			
                case nameof(SystemAuditLogFieldValue): return reader.ReadListOfSystemAuditLogFieldValue().Cast<T>().ToList();
			
                case nameof(Tags): return reader.ReadListOfTags().Cast<T>().ToList();
			
                // The nameof here resolves to whichever Task is in scope through the file's
                // usings, but the label is just the string "Task". Any class named Task requested
                // as T takes this branch. Cast<T> then throws InvalidCastException at the first
                // element that is not that T, while an empty result passes through as an empty
                // list.
                case nameof(Task): return reader.ReadListOfTask().Cast<T>().ToList();
			
                case nameof(TaskCategory): return reader.ReadListOfTaskCategory().Cast<T>().ToList();
			
                case nameof(TaskLink): return reader.ReadListOfTaskLink().Cast<T>().ToList();
			
                case nameof(Team): return reader.ReadListOfTeam().Cast<T>().ToList();
			
                case nameof(TeamLite): return reader.ReadListOfTeamLite().Cast<T>().ToList();
			
                case nameof(TeamMember): return reader.ReadListOfTeamMember().Cast<T>().ToList();
			
                case nameof(TicketComment): return reader.ReadListOfTicketComment().Cast<T>().ToList();
			
                case nameof(TicketCommentDetail): return reader.ReadListOfTicketCommentDetail().Cast<T>().ToList();
			
                case nameof(TicketCsat): return reader.ReadListOfTicketCsat().Cast<T>().ToList();
			
                case nameof(TicketDetail): return reader.ReadListOfTicketDetail().Cast<T>().ToList();
			
                case nameof(TicketType): return reader.ReadListOfTicketType().Cast<T>().ToList();
			
                // User and UserLite are separate cases with separate readers. ReadList<UserLite>
                // never runs the User reader, and the shorter name "User" is not matched by
                // "UserLite".
                case nameof(User): return reader.ReadListOfUser().Cast<T>().ToList();
			
                case nameof(UserAnalyticsEvent): return reader.ReadListOfUserAnalyticsEvent().Cast<T>().ToList();
			
                case nameof(UserAnalyticsEventBatch): return reader.ReadListOfUserAnalyticsEventBatch().Cast<T>().ToList();
			
                case nameof(UserLite): return reader.ReadListOfUserLite().Cast<T>().ToList();
			
                case nameof(UserPermissions): return reader.ReadListOfUserPermissions().Cast<T>().ToList();
			
                // This is the last supported case. Any class named in a case above that lacks a
                // matching ReadListOf method would stop the build rather than fail at run time,
                // because each case calls its reader directly.
                case nameof(ValidationResult): return reader.ReadListOfValidationResult().Cast<T>().ToList();
			
                // Reached for any T whose simple name matches no case, including generic and array
                // types. The message uses typeof(T) in full, so it shows the namespace and generic
                // arguments that the switch itself ignores. For example, a generic List of Contact
                // reports its complete constructed type name, not just "List`1".
                default: throw new NotImplementedException($"Parser for {typeof(T)} is not implemented");
			}
		}
	}
}
