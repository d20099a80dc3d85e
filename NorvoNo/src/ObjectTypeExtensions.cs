/*
 * Maps each ObjectType to localized search labels, database column names, user-action providers,
 * automation ids and image resources. The empty-result and filter labels share
 * GetEmptySearchRecordName, and the search hint uses its own map. In both, a caller's non-empty
 * plural label beats the built-in resource, and a type missing from a map gets a generic text.
 * Column lookups for unsupported types either throw NotImplementedException or, in the Try
 * variant, report false. The provider and image mappings fall back to Other or null instead of
 * throwing. ToRecordNotSyncedDisplay wraps the type in a FullObjectType, so its label comes from
 * the server permissions before the built-in name.
 */
using System;
using System.Collections.Generic;
using NorvoNo.Presentation;
using static NorvoNo.Reference.ObjectType;
using static NorvoNo.AlrivanServices;
using NorvoNo.Reference;
using NorvoNo.SAL.Managers;

namespace NorvoNo
{
    /// <summary>
    /// Per-ObjectType labels, database column names and resource mappings; types missing from a
    /// mapping either get a generic fallback or throw, depending on the method.
    /// </summary>
    public static class ObjectTypeExtensions
    {
        /// <summary>
        /// Types missing from this map fall back to the generic "unknown objects" text.
        /// </summary>
        static readonly Dictionary<ObjectType, ResourceName> emptySearchRecordName = new Dictionary<ObjectType, ResourceName>
        {
            [Contact] = ResourceName.DataAccess_EmptyContactsList,
            [Organisation] = ResourceName.DataAccess_EmptyOrganizationsList,
            [Lead] = ResourceName.DataAccess_EmptyLeadsList,
            [Task] = ResourceName.DataAccess_EmptyTasksList,
            [Opportunity] = ResourceName.DataAccess_EmptyOpportunitiesList,
            [Project] = ResourceName.DataAccess_EmptyProjectsList,
            [Event] = ResourceName.DataAccess_EmptyEventsList,
            [Email] = ResourceName.DataAccess_EmptyEmailsList,
            [Note] = ResourceName.DataAccess_EmptyNotesList,
            [FileAttachment] = ResourceName.DataAccess_EmptyFilesList
        };

        /// <summary>
        /// Keyed on the same ten types as emptySearchRecordName; any other type gets the generic
        /// Search_Objects text in SearchHintLabel.
        /// </summary>
        static readonly Dictionary<ObjectType, ResourceName> searchHintRecordName = new Dictionary<ObjectType, ResourceName>
        {
            [Contact] = ResourceName.Search_HintContacts,
            [Organisation] = ResourceName.Search_HintOrganizations,
            [Lead] = ResourceName.Search_HintLeads,
            [Task] = ResourceName.Search_HintTasks,
            [Opportunity] = ResourceName.Search_HintOpportunities,
            [Project] = ResourceName.Search_HintProjects,
            [Event] = ResourceName.Search_HintEvents,
            [Email] = ResourceName.Search_HintEmails,
            [Note] = ResourceName.Search_HintNotes,
            [FileAttachment] = ResourceName.Search_HintFiles
        };

        /// <summary>
        /// Non-throwing lookup of the email link column; returns false and a null name for
        /// unsupported types. Unlike ToLinkColumnName, this one also covers Lead.
        /// </summary>
        public static bool TryGetEmailLinkColumnName(this ObjectType objectType, out string columnName)
        {
            // Every branch, default included, assigns columnName, which C# requires before an out
            // parameter can be returned.
            switch (objectType)
            {
                case Contact:
                    columnName = "CONTACT_ID";
                    break;
                case Organisation:
                    columnName = "ORGANISATION_ID";
                    break;
                case Opportunity:
                    columnName = "OPPORTUNITY_ID";
                    break;
                case Project:
                    columnName = "PROJECT_ID";
                    break;
                case Lead:
                    columnName = "LEAD_ID";
                    break;
                default:
                    columnName = null;
                    break;
            }

            // The result follows from the null default, so callers can rely on the bool alone:
            // Lead gives true with "LEAD_ID", Note gives false with null.
            return columnName != null;
        }

        /// <summary>
        /// A non-empty plural label always wins over the built-in resource name.
        /// </summary>
        private static string GetEmptySearchRecordName(ObjectType objectType, string pluralLabel)
        {
            // Null and empty labels both count as missing. Example: pluralLabel "Deals" returns
            // "Deals" unchanged. Null with Contact returns the localized empty-contacts text. Null
            // with Comment, which is not in the map, returns the unknown-objects text.
            return string.IsNullOrEmpty(pluralLabel)
                ? emptySearchRecordName.TryGetValue(objectType, out ResourceName recordName)
                    ? recordName.ToLocalized()
                    : ResourceName.DataAccess_EmptyUnknownObjectsList.ToLocalized()
                : pluralLabel;
        }

        /// <summary>
        /// The localized template takes the record name as its {0} placeholder.
        /// </summary>
        public static string EmptySearchLabel(this ObjectType objectType, string pluralLabel = null, bool isGlobalSearchLabel = false)
        {
            string recordName = GetEmptySearchRecordName(objectType, pluralLabel);
            // The global flag only swaps the template; the record name placed into it is the same
            // either way.
            ResourceName resName = isGlobalSearchLabel ? ResourceName.Search_EmptyResultGlobal : ResourceName.Search_EmptyResult;
            // A caller's plural label is inserted exactly as given, without localization.
            return string.Format(resName.ToLocalized(), recordName);
        }

        public static string EmptyFilterLabel(this ObjectType objectType, string pluralLabel = null)
        {
            // Uses the same record name as EmptySearchLabel with the non-global template, so the
            // two return identical text whenever isGlobalSearchLabel is false.
            string recordName = GetEmptySearchRecordName(objectType, pluralLabel);
            return string.Format(ResourceName.Search_EmptyResult.ToLocalized(), recordName);
        }

        /// <summary>
        /// Precedence: searching all records, then the caller's plural label, then the built-in
        /// hint for the type, then the generic "objects" text.
        /// </summary>
        public static string SearchHintLabel(this ObjectType objectType, string pluralLabel, bool searchInAllRecords)
        {
            string recordName;
            // Searching all records ignores pluralLabel. For example, "Deals" with
            // searchInAllRecords true still produces the generic objects text.
            if (searchInAllRecords)
            {
                recordName = ResourceName.Search_Objects.ToLocalized();
            }
            else if (!string.IsNullOrEmpty(pluralLabel))
            {
                recordName = pluralLabel;
            }
            else
            {
                // Types such as Comment, Entity or the cloud files are not in the hint map, so
                // they end up with the same text as the all-records case.
                recordName = searchHintRecordName.TryGetValue(objectType, out ResourceName hintRecordName)
                    ? hintRecordName.ToLocalized()
                    : ResourceName.Search_Objects.ToLocalized();
            }

            // The localized hint template receives the chosen record name as its {0} argument.
            return string.Format(ResourceName.Search_Hint.ToLocalized(), recordName);
        }

        /// <summary>
        /// Because this ignores its argument, FullObjectTypeExtensions.ToDetailTabList always adds
        /// a Related Items tab after Data.
        /// </summary>
        public static bool HasRelatedItems(this ObjectType objectType)
        {
            // Every type currently gets a Related Items tab.
            return true;
        }

        /// <summary>
        /// These types never get an Activity tab; every other type does.
        /// </summary>
        public static bool HasActivities(this ObjectType objectType)
        {
            // The default branch returns true, so any ObjectType not listed here, including one
            // added to the enum later, gets an Activity tab.
            switch (objectType)
            {
                case Event:
                case Note:
                case Task:
                case Comment:
                case Entity:
                    return false;

                default:
                    return true;
            }
        }

        public static bool SupportsLinkingToLeads(this ObjectType objectType)
        {
            // True only for these four activity-style types; record types such as Contact or
            // Project return false.
            return objectType == Task
                || objectType == Note
                || objectType == Event
                || objectType == Email;
        }

        public static bool HasCloudFileAttachments(this ObjectType objectType)
        {
            // The same five types that TryGetEmailLinkColumnName accepts; all other types, cloud
            // files themselves included, return false.
            return objectType == Contact || objectType == Project || objectType == Opportunity || objectType == Organisation || objectType == Lead;
        }

        /// <summary>
        /// Only emails, notes and tasks can own comments; any other type throws
        /// NotImplementedException.
        /// </summary>
        public static string ToCommentLinkColumnName(this ObjectType objectType)
        {
            // Starts as null; any type outside the three cases keeps null, and the check below
            // turns that into an exception.
            string result = null;

            switch (objectType)
            {
                case Email:
                    result = "EMAIL_ID";
                    break;
                case Note:
                    result = "NOTE_ID";
                    break;
                case Task:
                    result = "TASK_ID";
                    break;
            }

            // Reached for every type except Email, Note and Task. For example, Contact throws
            // here.
            if (result == null)
                throw new NotImplementedException();

            return result;
        }

        /// <summary>
        /// Only the four types below have a link column; Lead throws here, so use
        /// TryGetEmailLinkColumnName when leads are possible.
        /// </summary>
        public static string ToLinkColumnName(this ObjectType objectType)
        {
            // Same null-then-throw pattern as ToCommentLinkColumnName, covering four types instead
            // of three.
            string result = null;

            switch (objectType)
            {
                case Contact:
                    result = "CONTACT_ID";
                    break;
                case Organisation:
                    result = "ORGANISATION_ID";
                    break;
                case Opportunity:
                    result = "OPPORTUNITY_ID";
                    break;
                case Project:
                    result = "PROJECT_ID";
                    break;
            }

            if (result == null)
                throw new NotImplementedException();

            return result;
        }

        /// <summary>
        /// Second link column for linking a record to another of the same type; only opportunities
        /// and projects have one.
        /// </summary>
        public static string ToLinkSecondColumnName(this ObjectType objectType)
        {
            // Any type other than Opportunity and Project leaves this null and throws below, so
            // callers must limit self-links to those two.
            string result = null;

            switch (objectType)
            {
                case Opportunity:
                    result = "SECOND_OPPORTUNITY_ID";
                    break;
                case Project:
                    result = "SECOND_PROJECT_ID";
                    break;
            }

            if (result == null)
                throw new NotImplementedException();

            return result;
        }

        public static bool IsCloudFile(this ObjectType objectType)
        {
            // Plain FileAttachment is not a cloud file; only these two variants return true.
            return objectType == CloudFileAttachment || objectType == GoogleDriveFileAttachment;
        }

        /// <summary>
        /// Comments and files open their parent record instead of their own screen.
        /// </summary>
        public static bool ShouldNavigateToParent(this ObjectType objectType)
        {
            return objectType == Comment || objectType.IsFile();
        }

        /// <summary>
        /// Example: a contact with id 42 whose singular label is "Contact" gives "Contact(42)".
        /// </summary>
        public static string ToRecordNotSyncedDisplay(this ObjectType objectType, long recordId)
        {
            // ToSingularLabel falls back to an empty string, never null, so an unresolved type
            // still formats cleanly, for example as "(42)".
            return $"{new FullObjectType(objectType).ToSingularLabel()}({recordId})";
        }

        public static UserActionProvider ToUserActionProvider(this ObjectType objectType)
        {
            // Falls back to Other instead of throwing, so Email, Note, Comment, User and every
            // unlisted type share one provider. Entity maps to CustomObject.
            switch (objectType)
            {
                case Contact: return UserActionProvider.Contact;
                case Lead: return UserActionProvider.Lead;
                case Organisation: return UserActionProvider.Organization;
                case Opportunity: return UserActionProvider.Opportunity;
                case Task: return UserActionProvider.Task;
                case Project: return UserActionProvider.Project;
                case Event: return UserActionProvider.Event;
                case Entity: return UserActionProvider.CustomObject;
                default: return UserActionProvider.Other;
            }
        }

        public static string ToTypeFilterAutomationId(this ObjectType objectType)
        {
            // Unlike ToUserActionProvider, unlisted types such as User, Team, Milestone or the
            // cloud files throw instead of getting a fallback id.
            switch (objectType)
            {
                case ObjectType.Organisation:
                    return AutomationIds.TypeFilter_Organisation;
                case ObjectType.Contact:
                    return AutomationIds.TypeFilter_Contact;
                case ObjectType.Lead:
                    return AutomationIds.TypeFilter_Lead;
                case ObjectType.Project:
                    return AutomationIds.TypeFilter_Project;
                case ObjectType.Opportunity:
                    return AutomationIds.TypeFilter_Opportunity;
                case ObjectType.Task:
                    return AutomationIds.TypeFilter_Task;
                case ObjectType.Email:
                    return AutomationIds.TypeFilter_Email;
                case ObjectType.Comment:
                    return AutomationIds.TypeFilter_Comment;
                case ObjectType.Note:
                    return AutomationIds.TypeFilter_Note;
                case ObjectType.FileAttachment:
                    return AutomationIds.TypeFilter_FileAttachment;
                case ObjectType.Event:
                    return AutomationIds.TypeFilter_Event;
                case ObjectType.Entity:
                    return AutomationIds.TypeFilter_Entity;
                default:
                    throw new NotImplementedException();
            }
        }

        public static IImageResourceId ToReferenceEntityImageResourceId(this ObjectType objectType)
        {
            // Types not listed below, cloud files included, return null, so callers must handle a
            // missing image.
            switch (objectType)
            {
                case Contact: return Images.ReferencedEntity_Contact;
                case Lead: return Images.ReferencedEntity_Lead;
                case Organisation: return Images.ReferencedEntity_Organisation;
                case Opportunity: return Images.ReferencedEntity_Opportunity;
                case Project: return Images.ReferencedEntity_Project;
                case Task: return Images.ReferencedEntity_Task;
                case Email: return Images.ReferencedEntity_Email;
                case Event: return Images.ReferencedEntity_Event;
                case User: return Images.ReferencedEntity_User;
                case Note: return Images.ReferencedEntity_Note;
                case FileAttachment: return Images.ReferencedEntity_FileAttachment;
                // The icon size and padding constants are converted component by component to
                // float SizeF values for FromIconName.
                case Comment: return Images.FromIconName(
                    "comment-text-outline",
                    new System.Drawing.SizeF((float)Constants.ObjectIconSize.Width, (float)Constants.ObjectIconSize.Height),
                    false,
                    new System.Drawing.SizeF((float)Constants.ObjectIconPadding.Width, (float)Constants.ObjectIconPadding.Height));
                default: return null;
            }
        }

        /// <summary>
        /// Column holding the display name. Several types share TITLE or FILE_NAME; Contact, Lead
        /// and User are not listed and throw.
        /// </summary>
        public static string ToNameColumn(this ObjectType objectType)
        {
            // Several types share a column name: Task, Event, Note and Milestone use TITLE, and
            // all three file types use FILE_NAME.
            switch (objectType)
            {
                case Organisation: return "ORGANISATION_NAME";
                case Opportunity: return "OPPORTUNITY_NAME";
                case Task: return "TITLE";
                case Project: return "PROJECT_NAME";
                case Event: return "TITLE";
                case NotAvailable: return "NAME";
                case Email: return "SUBJECT";
                case Note: return "TITLE";
                case Team: return "TEAM_NAME";
                case FileAttachment: return "FILE_NAME";
                case GoogleDriveFileAttachment: return "FILE_NAME";
                case CloudFileAttachment: return "FILE_NAME";
                case Milestone: return "TITLE";
                case Entity: return "RECORD_NAME";
                // nameof gives the literal parameter name, so Contact produces the message "No
                // name column for objectType 'Contact'".
                default: throw new NotImplementedException($"No name column for {nameof(objectType)} '{objectType}'");
            }
        }
    }
}
