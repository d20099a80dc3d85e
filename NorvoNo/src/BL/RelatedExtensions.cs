/*
 * Returns the first item of one kind from a Related object's collections, choosing the collection
 * from the name of the type argument T. Each known name maps to one collection property, and a
 * null or empty collection gives null. For Entity the caller must also pass an object name. That
 * name picks an ENTITIES group, compared without regard to case, and the group's first entity is
 * returned.
 */
using NorvoNo.BL.Contracts;
using NorvoNo.Reference;
using System;
using System.Linq;

namespace NorvoNo.BL
{
    public static class RelatedExtensions
    {
        /// <summary>
        /// The match uses T's short Name, not its full type, so any class named for example "Note"
        /// reaches the same case whatever its namespace.
        /// </summary>
        public static T GetFirstOfType<T>(this Related related, string objectName = null) where T : class
        {
            var type = typeof(T);

            // Only T exactly equal to Entity needs objectName, because ENTITIES is grouped by
            // OBJECT_NAME and the group has to be named.
            if (type == typeof(Entity) && objectName == null)
            {
                throw new ArgumentNullException("objectName");
            }

            object result = null;
            switch (type.Name)
            {
                case "Comment":
                    result = related.COMMENTS?.FirstOrDefault();
                    break;
                case "Contact":
                    result = related.CONTACTS?.FirstOrDefault();
                    break;
                case "Email":
                    result = related.EMAILS?.FirstOrDefault();
                    break;
                case "Event":
                    result = related.EVENTS?.FirstOrDefault();
                    break;
                case "FileAttachment":
                    result = related.FILE_ATTACHMENTS?.FirstOrDefault();
                    break;
                case "CloudFileAttachment":
                    result = related.CLOUD_FILE_ATTACHMENTS?.FirstOrDefault();
                    break;
                case "GoogleDriveFileAttachment":
                    result = related.GOOGLE_DRIVE_FILE_ATTACHMENTS?.FirstOrDefault();
                    break;
                case "Lead":
                    result = related.LEADS?.FirstOrDefault();
                    break;
                case "Note":
                    result = related.NOTES?.FirstOrDefault();
                    break;
                case "Opportunity":
                    result = related.OPPORTUNITIES?.FirstOrDefault();
                    break;
                case "Organisation":
                    result = related.ORGANISATIONS?.FirstOrDefault();
                    break;
                case "Project":
                    result = related.PROJECTS?.FirstOrDefault();
                    break;
                case "Task":
                    result = related.TASKS?.FirstOrDefault();
                    break;
                case "Entity":
                    // The lookup has two levels: first the group whose OBJECT_NAME equals
                    // objectName ignoring case (for example "project" matches "Project"), then
                    // that group's first entity. A missing group or an empty group gives null.
                    result = related.ENTITIES?
                        .FirstOrDefault(x => string.Equals(x.OBJECT_NAME, objectName, StringComparison.OrdinalIgnoreCase))
                        ?.ENTITIES?.FirstOrDefault();
                    break;
                // A type name not listed above throws, so a new collection on Related needs a new
                // case here.
                default:
                    throw new NotImplementedException();
            }

            // A null result casts to null for any class T, while a non-null item of a different
            // runtime type throws InvalidCastException.
            return (T)result;
        }
    }
    
}
