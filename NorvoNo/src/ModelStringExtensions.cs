/*
 * Converts model strings into enum values and local table names. ToObjectType and
 * ToFileCloudProvider match names case-insensitively and accept alternate spellings. A name ending
 * in "__C" counts as a custom object. Table names get the prefix "CO_" for custom objects or "SO_"
 * otherwise, and full-text search tables add "_FTS".
 */
using NorvoNo.BL;
using NorvoNo.Reference;
using System;
using System.Globalization;

namespace NorvoNo
{
    public static class ModelStringExtensions
    {
        private const string CustomObjectTableNamePrefix = "CO_";
        private const string StandardObjectTableNamePrefix = "SO_";

        public const string EntityFTSTableNameSuffix = "_FTS";

        public static string ToTitleCase(this string text)
        {
            if (text != null)
            {
                // A fixed en-US culture without user overrides keeps casing independent of device
                // settings. Lowercasing first matters because TextInfo.ToTitleCase leaves
                // all-uppercase words alone, so "JOHN SMITH" becomes "John Smith".
                var cultureInfo = new CultureInfo("en-US", false);
                return cultureInfo.TextInfo.ToTitleCase(text.ToLower());
            }
            // A null input yields an empty string, not null.
            return "";
        }

        public static ObjectType ToObjectType(this string objectType)
        {
            // Blank input returns here, which also keeps IsCustomObjectName from throwing on null
            // in the default branch.
            if (string.IsNullOrWhiteSpace(objectType))
                return ObjectType.NotAvailable;

            // Uppercasing makes the match case-insensitive, so "contact" and "Contact" both give
            // Contact.
            switch (objectType.ToUpperInvariant())
            {
                case "ACTIVITYSET":
                    return ObjectType.ActivitySet;
                case "APPOINTMENT":
                    return ObjectType.Appointment;
                case "CONTACT":
                    return ObjectType.Contact;
                case "ORGANISATION":
                case "ORGANIZATION":
                    return ObjectType.Organisation;
                case "OPPORTUNITY":
                    return ObjectType.Opportunity;
                case "PROJECT":
                    return ObjectType.Project;
                case "LEAD":
                    return ObjectType.Lead;
                case "LINK":
                    return ObjectType.Link;
                case "CONTACTLINK":
                    return ObjectType.ContactLink;
                case "ORGANISATIONLINK":
                case "ORGANIZATIONLINK":
                    return ObjectType.OrganisationLink;
                case "EMAIL":
                    return ObjectType.Email;
                case "EMAILLINK":
                    return ObjectType.EmailLink;
                case "EVENT":
                    return ObjectType.Event;
                case "EVENTLINK":
                    return ObjectType.EventLink;
                case "NOTE":
                    return ObjectType.Note;
                case "NOTELINK":
                    return ObjectType.NoteLink;
                case "TASK":
                    return ObjectType.Task;
                case "TASKLINK":
                    return ObjectType.TaskLink;
                case "COMMENT":
                    return ObjectType.Comment;
                case "USER":
                    return ObjectType.User;
                case "TEAM":
                    return ObjectType.Team;
                case "TEAMMEMBER":
                    return ObjectType.TeamMember;
                case "FILEATTACHMENT":
                case "FILEATTACHMENTANDCLOUDHOSTED":
                    return ObjectType.FileAttachment;
                case "FILECLOUDHOSTED":
                case "CLOUDFILEATTACHMENT":
                    return ObjectType.CloudFileAttachment;
                case "GOOGLEDOC":
                case "GOOGLEDRIVEFILEATTACHMENT":
                    return ObjectType.GoogleDriveFileAttachment;
                case "FILE":
                    return ObjectType.File;
                case "MILESTONE":
                    return ObjectType.Milestone;
                // These names have no dedicated ObjectType and all map to the generic Entity.
                case "OPPORTUNITYLINEITEM":
                case "PRODUCT":
                case "PRICEBOOK":
                case "PRICEBOOKENTRY":
                case "QUOTATION":
                case "QUOTATIONDOCUMENT":
                case "QUOTATIONLINEITEM":
                case "MARKETINGHOSTEDFILE":
                case "JOURNEY":
                case "LIST":
                case "PROSPECT":
                case "CAMPAIGN":
                case "CAMPAIGN_MEMBER":
                case "MARKETINGGRADEPROFILE":
                case "ENTITY":
                case "TICKET":
                    return ObjectType.Entity;
                default:
                    // Any other name ending in "__C" in any case, such as "invoice__c", is a
                    // custom object and maps to Entity. Everything else is NotAvailable.
                    if (objectType.IsCustomObjectName())
                        return ObjectType.Entity;

                    return ObjectType.NotAvailable;
            }
        }

        public static FileCloudProvider ToFileCloudProvider(this string provider)
        {
            // A null or unrecognized provider falls back to Alrivan rather than throwing.
            switch (provider?.ToUpperInvariant())
            {
                case "BOX":
                case "BOX FILE":
                    return FileCloudProvider.Box;
                case "DROPBOX":
                case "DROPBOX FILE":
                    return FileCloudProvider.Dropbox;
                case "ONEDRIVE":
                case "ONEDRIVE FILE":
                    return FileCloudProvider.OneDrive;
                case "PANDADOC":
                case "PANDADOC FILE":
                    return FileCloudProvider.PandaDoc;
                // These are the same names that ToObjectType maps to GoogleDriveFileAttachment.
                case "GOOGLEDOC":
                case "GOOGLEDRIVEFILEATTACHMENT":
                    return FileCloudProvider.GoogleDrive;
                default:
                    return FileCloudProvider.Alrivan;
            }
        }

        /// <summary>
        /// For example, "Project__c" gives "CO_" and "Ticket" gives "SO_". Null throws
        /// ArgumentNullException through IsCustomObjectName.
        /// </summary>
        public static string GetTableNamePrefix(this string objectName)
        {
            return objectName.IsCustomObjectName() ? CustomObjectTableNamePrefix : StandardObjectTableNamePrefix;
        }

        public static bool IsCustomObjectName(this string objectName)
        {
            if (objectName == null)
                throw new ArgumentNullException(nameof(objectName));

            // The suffix test ignores case, so "x__c" and "X__C" both count.
            return objectName.EndsWith("__C", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Only Entity derives the name from objectName. Every other type takes its table name from
        /// ObjectTypeToTable and ignores objectName.
        /// </summary>
        public static string ObjectNameToTableName(this string objectName, ObjectType objectType)
        {
            if (objectType == ObjectType.Entity)
            {
                return objectName.EntityNameToTableName();
            }

            return objectType.ObjectTypeToTable().Name;
        }

        public static string EntityNameToTableName(this string objectName)
        {
            if (string.IsNullOrWhiteSpace(objectName))
                throw new ArgumentException("Object name is empty", nameof(objectName));

            // For example, "Ticket" becomes "SO_Ticket" and "Invoice__c" becomes "CO_Invoice__c",
            // keeping the name's original case.
            return GetTableNamePrefix(objectName) + objectName;
        }

        public static string EntityTableNameToFTSTableName(this string entityTableName)
        {
            if (string.IsNullOrWhiteSpace(entityTableName))
                throw new ArgumentException("Entity table name is empty", nameof(entityTableName));

            // For example, "SO_Ticket" becomes "SO_Ticket_FTS".
            return entityTableName + EntityFTSTableNameSuffix;
        }
    }
}
