/*
 * Routes an API response record to a type-specific initialization routine, choosing the routine
 * from the name of the generic type argument. The class extends JsonParserBase, and its two
 * constructors only forward to the base constructor. One takes raw JSON text and the other takes
 * an existing parser. The static InitializeApiResponse<T> needs no instance. It matches
 * typeof(T).Name against a fixed list of record class names, casts the record to the class of that
 * name, and calls the InitializeApiResponse overload for it. Types not in the list fall through,
 * and the record is left as it is.
 */
using NorvoNo.BL;


namespace NorvoNo.JSON
{ 
    public partial class AlrivanJsonParsers : JsonParserBase
    {
        /// <summary>
        /// Hands the JSON text to the base constructor unchanged and adds no field or check of its
        /// own.
        /// </summary>
        public AlrivanJsonParsers(string json) : base(json)
        {
        }

        /// <summary>
        /// Builds a parser of this class from any JsonParserBase instance, including one of another
        /// derived parser class, by forwarding it to the base constructor with no work of its own.
        /// </summary>
        public AlrivanJsonParsers(JsonParserBase parser) : base(parser)
        {
        }

        /// <summary>
        /// Dispatch is decided by T, the static type argument, and not by the record's runtime
        /// class. For example, a Lead passed through a variable of type object gives T = object,
        /// matches no case and does nothing. An unlisted type is not an error here, and the record
        /// is only handed on.
        /// </summary>
        public static void InitializeApiResponse<T>(T record)
        {
            // Type.Name is the simple name, without namespace or enclosing type. A closed generic
            // type yields a name such as List`1, so a generic T never matches. Because only the
            // name is compared, a class from another namespace that shares a listed name still
            // enters that case.
            switch (typeof(T).Name)
            {
                // Each case pairs a name string with an as cast to the class of that name. When T
                // is that class, the cast only changes the static type, so overload resolution
                // picks by AccountInfo rather than by the open T. A null record stays null through
                // the cast and is passed on as null.
                case "AccountInfo":
                    InitializeApiResponse(record as AccountInfo);
                    break;
                case "AccountSettings":
                    InitializeApiResponse(record as AccountSettings);
                    break;
                case "ActivitySet":
                    InitializeApiResponse(record as ActivitySet);
                    break;
                case "ActivitySetAssignment":
                    InitializeApiResponse(record as ActivitySetAssignment);
                    break;
                case "ActivityTabInfo":
                    InitializeApiResponse(record as ActivityTabInfo);
                    break;
                case "ActivityTabSection":
                    InitializeApiResponse(record as ActivityTabSection);
                    break;
                case "ApplyMacroResult":
                    InitializeApiResponse(record as ApplyMacroResult);
                    break;
                case "BulkApplyMacro":
                    InitializeApiResponse(record as BulkApplyMacro);
                    break;
                case "BulkEdit":
                    InitializeApiResponse(record as BulkEdit);
                    break;
                // BulkObject has its own case, separate from OpportunityWithBulkObject and
                // ProjectWithBulkObject further down. Matching is by exact name, so each of those
                // types reaches only its own case.
                case "BulkObject":
                    InitializeApiResponse(record as BulkObject);
                    break;
                case "CalendarItems":
                    InitializeApiResponse(record as CalendarItems);
                    break;
                case "Comment":
                    InitializeApiResponse(record as Comment);
                    break;
                case "Contact":
                    InitializeApiResponse(record as Contact);
                    break;
                case "ContactImport":
                    InitializeApiResponse(record as ContactImport);
                    break;
                case "CustomAppDefinition":
                    InitializeApiResponse(record as CustomAppDefinition);
                    break;
                case "Detail":
                    InitializeApiResponse(record as Detail);
                    break;
                case "DetailHeaderInfo":
                    InitializeApiResponse(record as DetailHeaderInfo);
                    break;
                case "DetailTabInfo":
                    InitializeApiResponse(record as DetailTabInfo);
                    break;
                case "Edit":
                    InitializeApiResponse(record as Edit);
                    break;
                case "EditField":
                    InitializeApiResponse(record as EditField);
                    break;
                case "Email":
                    InitializeApiResponse(record as Email);
                    break;
                case "EmailCompose":
                    InitializeApiResponse(record as EmailCompose);
                    break;
                case "EmailPreviewMessage":
                    InitializeApiResponse(record as EmailPreviewMessage);
                    break;
                case "EmailTemplate":
                    InitializeApiResponse(record as EmailTemplate);
                    break;
                case "EmailTemplateGroup":
                    InitializeApiResponse(record as EmailTemplateGroup);
                    break;
                case "Entity":
                    InitializeApiResponse(record as Entity);
                    break;
                case "EntityField":
                    InitializeApiResponse(record as EntityField);
                    break;
                // A record whose class derives from a listed class but has a different name
                // matches no case, even though the as cast would succeed. Only exact names count.
                case "EntityFieldDefinition":
                    InitializeApiResponse(record as EntityFieldDefinition);
                    break;
                case "EntityFieldDependency":
                    InitializeApiResponse(record as EntityFieldDependency);
                    break;
                case "EntityRenderItem":
                    InitializeApiResponse(record as EntityRenderItem);
                    break;
                case "EntitySection":
                    InitializeApiResponse(record as EntitySection);
                    break;
                case "EntityValidation":
                    InitializeApiResponse(record as EntityValidation);
                    break;
                case "Event":
                    InitializeApiResponse(record as Event);
                    break;
                case "FieldLayoutMetadata":
                    InitializeApiResponse(record as FieldLayoutMetadata);
                    break;
                case "FileAttachment":
                    InitializeApiResponse(record as FileAttachment);
                    break;
                case "Filter":
                    InitializeApiResponse(record as Filter);
                    break;
                case "FilterViewGroup":
                    InitializeApiResponse(record as FilterViewGroup);
                    break;
                case "FilterViewOptions":
                    InitializeApiResponse(record as FilterViewOptions);
                    break;
                case "GetNotificationsResponse":
                    InitializeApiResponse(record as GetNotificationsResponse);
                    break;
                case "Lead":
                    InitializeApiResponse(record as Lead);
                    break;
                // The string switch compares names exactly and case-sensitively. Lead,
                // LeadConversionResult, LeadImport and LeadStatus each reach only their own case,
                // and a shared prefix has no effect.
                case "LeadConversionResult":
                    InitializeApiResponse(record as LeadConversionResult);
                    break;
                case "LeadImport":
                    InitializeApiResponse(record as LeadImport);
                    break;
                case "LeadStatus":
                    InitializeApiResponse(record as LeadStatus);
                    break;
                case "ListHeader":
                    InitializeApiResponse(record as ListHeader);
                    break;
                case "ListHeaderGroup":
                    InitializeApiResponse(record as ListHeaderGroup);
                    break;
                case "LookupEntityFieldDefinition":
                    InitializeApiResponse(record as LookupEntityFieldDefinition);
                    break;
                case "MacroFields":
                    InitializeApiResponse(record as MacroFields);
                    break;
                case "MilestoneTabInfo":
                    InitializeApiResponse(record as MilestoneTabInfo);
                    break;
                case "MilestoneTabSection":
                    InitializeApiResponse(record as MilestoneTabSection);
                    break;
                case "Note":
                    InitializeApiResponse(record as Note);
                    break;
                case "Opportunity":
                    InitializeApiResponse(record as Opportunity);
                    break;
                case "OpportunityConversionResult":
                    InitializeApiResponse(record as OpportunityConversionResult);
                    break;
                case "OpportunityWithBulkObject":
                    InitializeApiResponse(record as OpportunityWithBulkObject);
                    break;
                case "Organisation":
                    InitializeApiResponse(record as Organisation);
                    break;
                case "Permissions":
                    InitializeApiResponse(record as Permissions);
                    break;
                case "Project":
                    InitializeApiResponse(record as Project);
                    break;
                case "ProjectWithBulkObject":
                    InitializeApiResponse(record as ProjectWithBulkObject);
                    break;
                case "PushNotificationSettings":
                    InitializeApiResponse(record as PushNotificationSettings);
                    break;
                case "PushRegistration":
                    InitializeApiResponse(record as PushRegistration);
                    break;
                case "Related":
                    InitializeApiResponse(record as Related);
                    break;
                case "RelatedEntitySet":
                    InitializeApiResponse(record as RelatedEntitySet);
                    break;
                case "RelatedTabInfo":
                    InitializeApiResponse(record as RelatedTabInfo);
                    break;
                case "RelatedTabSection":
                    InitializeApiResponse(record as RelatedTabSection);
                    break;
                case "RestoreDelete":
                    InitializeApiResponse(record as RestoreDelete);
                    break;
                case "ScreenLayoutMetadata":
                    InitializeApiResponse(record as ScreenLayoutMetadata);
                    break;
                case "ScreenLayoutRule":
                    InitializeApiResponse(record as ScreenLayoutRule);
                    break;
                case "ScreenSectionLayoutMetadata":
                    InitializeApiResponse(record as ScreenSectionLayoutMetadata);
                    break;
                case "SystemAuditLogDetail":
                    InitializeApiResponse(record as SystemAuditLogDetail);
                    break;
                case "SystemAuditLogField":
                    InitializeApiResponse(record as SystemAuditLogField);
                    break;
                // Task here is whatever class that name binds to in this file's scope. When T is a
                // different type also named Task, such as System.Threading.Tasks.Task, this case
                // is still taken and the as cast hands on null.
                case "Task":
                    InitializeApiResponse(record as Task);
                    break;
                case "Team":
                    InitializeApiResponse(record as Team);
                    break;
                case "TicketComment":
                    InitializeApiResponse(record as TicketComment);
                    break;
                case "TicketCommentDetail":
                    InitializeApiResponse(record as TicketCommentDetail);
                    break;
                case "TicketDetail":
                    InitializeApiResponse(record as TicketDetail);
                    break;
                case "UserAnalyticsEvent":
                    InitializeApiResponse(record as UserAnalyticsEvent);
                    break;
                case "UserAnalyticsEventBatch":
                    InitializeApiResponse(record as UserAnalyticsEventBatch);
                    break;
                // UserPermissions is the last case, and the switch has no default. A T whose name
                // appears nowhere in the list leaves the record untouched, with no exception.
                // Supporting another record class needs a new case with its name spelled exactly
                // as the class name.
                case "UserPermissions":
                    InitializeApiResponse(record as UserPermissions);
                    break;
            }
        }
    }
}
