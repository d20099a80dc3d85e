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
                // The culture is fixed so casing does not depend on the device culture. Lowering
                // first makes all-caps words title case too, as "NEW LEAD" becomes "New Lead".
                var cultureInfo = new CultureInfo("en-US", false);
                return cultureInfo.TextInfo.ToTitleCase(text.ToLower());
            }
            return "";
        }

        /// <summary>
        /// Matching ignores case. Both British and American spellings are accepted, and several
        /// record names share the generic Entity kind.
        /// </summary>
        public static ObjectType ToObjectType(this string objectType)
        {
            if (string.IsNullOrWhiteSpace(objectType))
                return ObjectType.UNKNOWN;

            switch (objectType.ToUpperInvariant())
            {
                case "ACTIVITYSET":
                    return ObjectType.ACTIVITYSET;
                case "CONTACT":
                    return ObjectType.CONTACT;
                case "ORGANISATION":
                case "ORGANIZATION":
                    return ObjectType.ORGANISATION;
                case "OPPORTUNITY":
                    return ObjectType.OPPORTUNITY;
                case "PROJECT":
                    return ObjectType.PROJECT;
                case "LEAD":
                    return ObjectType.LEAD;
                case "LINK":
                    return ObjectType.LINK;
                case "CONTACTLINK":
                    return ObjectType.CONTACTLINK;
                case "ORGANISATIONLINK":
                case "ORGANIZATIONLINK":
                    return ObjectType.ORGANISATIONLINK;
                case "EMAIL":
                    return ObjectType.EMAIL;
                case "EMAILLINK":
                    return ObjectType.EMAILLINK;
                case "EVENT":
                    return ObjectType.EVENT;
                case "EVENTLINK":
                    return ObjectType.EVENTLINK;
                case "NOTE":
                    return ObjectType.NOTE;
                case "NOTELINK":
                    return ObjectType.NOTELINK;
                case "TASK":
                    return ObjectType.TASK;
                case "TASKLINK":
                    return ObjectType.TASKLINK;
                case "COMMENT":
                    return ObjectType.COMMENT;
                case "USER":
                    return ObjectType.USER;
                case "TEAM":
                    return ObjectType.TEAM;
                case "TEAMMEMBER":
                    return ObjectType.TEAMMEMBER;
                case "FILEATTACHMENT":
                // Note that FILECLOUDHOSTED and CLOUDFILEATTACHMENT parse to different kinds than
                // their names suggest, and GOOGLEDOC parses to CLOUDFILEATTACHMENT.
                case "FILEATTACHMENTANDCLOUDHOSTED":
                    return ObjectType.FILEATTACHMENT;
                case "FILECLOUDHOSTED":
                case "CLOUDFILEATTACHMENT":
                    return ObjectType.FILECLOUDHOSTED;
                case "GOOGLEDOC":
                case "GOOGLEDRIVEFILEATTACHMENT":
                    return ObjectType.CLOUDFILEATTACHMENT;
                case "MILESTONE":
                    return ObjectType.MILESTONE;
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
                    // A name ending in "__C" counts as a custom object and is stored as an Entity.
                    if (objectType.IsCustomObjectName())
                        return ObjectType.Entity;

                    return ObjectType.UNKNOWN;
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
                case "GOOGLEDOC":
                case "GOOGLEDRIVEFILEATTACHMENT":
                    return FileCloudProvider.GoogleDrive;
                default:
                    return FileCloudProvider.Alrivan;
            }
        }

        public static string GetTableNamePrefix(this string objectName)
        {
            return objectName.IsCustomObjectName() ? CustomObjectTableNamePrefix : StandardObjectTableNamePrefix;
        }

        /// <summary>
        /// The suffix check ignores case, so "Invoice__c" counts as custom; a null name throws
        /// ArgumentNullException.
        /// </summary>
        public static bool IsCustomObjectName(this string objectName)
        {
            if (objectName == null)
                throw new ArgumentNullException(nameof(objectName));

            return objectName.EndsWith("__C", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Only the Entity kind uses the object name. Every other kind takes its class name from
        /// ObjectTypeToTable, which throws for unmapped kinds.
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

            // For example, "Invoice__c" becomes "CO_Invoice__c" and "TICKET" becomes "SO_TICKET".
            return GetTableNamePrefix(objectName) + objectName;
        }

        public static string EntityTableNameToFTSTableName(this string entityTableName)
        {
            if (string.IsNullOrWhiteSpace(entityTableName))
                throw new ArgumentException("Entity table name is empty", nameof(entityTableName));

            // For example, "SO_TICKET" becomes "SO_TICKET_FTS".
            return entityTableName + EntityFTSTableNameSuffix;
        }
    }
}
