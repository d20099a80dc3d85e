/*
 * Turns ObjectType values into localized display names, note link subject codes and storage model
 * classes. ObjectTypeToString asks the private ObjectTypeToResourceName map for a resource,
 * localizes it, and falls back to a localized lookup of the enum name for singular kinds. The Type
 * returned by ObjectTypeToTable supplies the table name that ObjectNameToTableName uses for every
 * kind except Entity. The methods keep no state and can be called in any order. Unmapped kinds
 * give an empty string, null or a NotImplementedException, depending on the method.
 */
using NorvoNo.Reference;
using NorvoNo.BL;

namespace NorvoNo
{
    public static class ModelObjectTypeExtensions
    {
        /// <summary>
        /// Kinds not in the resource map fall back to a localized lookup of the enum name, but only
        /// in the singular; an unmapped plural gives an empty string.
        /// </summary>
        public static string ObjectTypeToString(this ObjectType objectType, bool plural)
        {
            // A null result means the kind has no resource entry in the requested number, so the
            // lookup falls through to the branches below.
            var res = objectType.ObjectTypeToResourceName(plural);
            if (res == null)
            {
                // no translation needed if plural
                if (plural)
                    return string.Empty;

                string localized;
                // The enum name is the lookup key, so ObjectType.Milestone is looked up as
                // "Milestone"; if no localized text is found, the result is an empty string.
                if (objectType.ToString().TryGetLocalized(out localized))
                    return localized;

                return string.Empty;
            }

            // On this path res holds a value, so reading Value cannot throw.
            return res.Value.ToLocalized();
        }

        /// <summary>
        /// The two switches differ: FILEATTACHMENT has a plural resource but no singular one, so
        /// its singular name comes from the enum-name lookup. Any kind not listed returns null.
        /// </summary>
        private static ResourceName? ObjectTypeToResourceName(this ObjectType objectType, bool plural)
        {
            // Starts as null, so any kind that reaches a default branch comes back as null, which
            // ObjectTypeToString treats as unmapped.
            ResourceName? res = null;

            if (plural)
            {
                switch (objectType)
                {
                    case ObjectType.Organisation:
                        res = ResourceName.Organizations;
                        break;
                    case ObjectType.Contact:
                        res = ResourceName.Contacts;
                        break;
                    case ObjectType.Lead:
                        res = ResourceName.Leads;
                        break;
                    case ObjectType.Project:
                        res = ResourceName.Projects;
                        break;
                    case ObjectType.Opportunity:
                        res = ResourceName.Opportunities;
                        break;
                    case ObjectType.Task:
                        res = ResourceName.Tasks;
                        break;
                    case ObjectType.Email:
                        res = ResourceName.Emails;
                        break;
                    case ObjectType.Comment:
                        res = ResourceName.Comments;
                        break;
                    case ObjectType.Note:
                        res = ResourceName.Notes;
                        break;
                    case ObjectType.FileAttachment:
                        res = ResourceName.Attachments;
                        break;
                    case ObjectType.Event:
                        res = ResourceName.Events;
                        break;
                    case ObjectType.User:
                        res = ResourceName.Users;
                        break;
                    case ObjectType.Entity:
                        res = ResourceName.Entities;
                        break;
                    // Kinds such as Milestone, Link or CloudFileAttachment end up here and leave
                    // res null.
                    default:
                        break;
                }
            }
            else
            {
                // The singular switch covers twelve kinds and the plural switch thirteen, so the
                // two can't be merged into one table.
                switch (objectType)
                {
                    case ObjectType.Organisation:
                        res = ResourceName.Organization;
                        break;
                    case ObjectType.Contact:
                        res = ResourceName.Contact;
                        break;
                    case ObjectType.Lead:
                        res = ResourceName.Lead;
                        break;
                    case ObjectType.Project:
                        res = ResourceName.Project;
                        break;
                    case ObjectType.Opportunity:
                        res = ResourceName.Opportunity;
                        break;
                    case ObjectType.Task:
                        res = ResourceName.Task;
                        break;
                    case ObjectType.Email:
                        res = ResourceName.Email;
                        break;
                    case ObjectType.Comment:
                        res = ResourceName.Comment;
                        break;
                    case ObjectType.Note:
                        res = ResourceName.Note;
                        break;
                    case ObjectType.Event:
                        res = ResourceName.Event;
                        break;
                    case ObjectType.User:
                        res = ResourceName.User;
                        break;
                    case ObjectType.Entity:
                        res = ResourceName.Entity;
                        break;
                    default:
                        break;
                }
            }

            return res;
        }
        
        /// <summary>
        /// Only these five kinds can be note link subjects; any other kind throws
        /// NotImplementedException.
        /// </summary>
        public static string ToNoteLinkSubjectType(this ObjectType objectType)
        {
            // The codes are fixed upper-case strings with the British spelling "ORGANISATION",
            // which ToObjectType parses back to ObjectType.Organisation, so the round trip holds
            // for all five kinds.
            switch (objectType)
            {
                case ObjectType.Contact:
                    return "CONTACT";
                case ObjectType.Lead:
                    return "LEAD";
                case ObjectType.Organisation:
                    return "ORGANISATION";
                case ObjectType.Opportunity:
                    return "OPPORTUNITY";
                case ObjectType.Project:
                    return "PROJECT";
                default:
                    // For example, ObjectType.Task or ObjectType.Note reaches this throw.
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Gives the storage class for each kind. Table names are built from its Name in
        /// ObjectNameToTableName. FILECLOUDHOSTED and CLOUDFILEATTACHMENT map to different classes,
        /// so swapping them would point at the wrong table. Any other kind, including UNKNOWN,
        /// throws.
        /// </summary>
        public static System.Type ObjectTypeToTable(this ObjectType objectType)
        {
            switch (objectType)
            {
                case ObjectType.Organisation:
                    return typeof(Organisation);

                case ObjectType.Contact:
                    return typeof(Contact);

                case ObjectType.Lead:
                    return typeof(Lead);

                case ObjectType.Project:
                    return typeof(NorvoNo.BL.Project);

                case ObjectType.Opportunity:
                    return typeof(Opportunity);

                case ObjectType.Task:
                    return typeof(NorvoNo.BL.Task);

                case ObjectType.Email:
                    return typeof(Email);

                case ObjectType.Comment:
                    return typeof(Comment);

                case ObjectType.Note:
                    return typeof(Note);

                // FileAttachment, CloudFileAttachment and GoogleDriveFileAttachment each map to
                // their own class, so ObjectNameToTableName gives three distinct table names such
                // as "FileAttachment" and "CloudFileAttachment".
                case ObjectType.FileAttachment:
                    return typeof(FileAttachment);

                case ObjectType.Event:
                    return typeof(Event);

                case ObjectType.CloudFileAttachment:
                    return typeof(CloudFileAttachment);

                case ObjectType.GoogleDriveFileAttachment:
                    return typeof(GoogleDriveFileAttachment);

                case ObjectType.User:
                    return typeof(User);

                case ObjectType.Milestone:
                    return typeof(Milestone);

                // ObjectNameToTableName never reaches this case for Entity, because it builds that
                // table name from the object name with a CO_ or SO_ prefix instead.
                case ObjectType.Entity:
                    return typeof(Entity);

                case ObjectType.Link:
                    return typeof(Link);

                default:
                    // The message includes the enum name, for example "Unknown object type
                    // 'NotAvailable'" for the value that ToObjectType returns on blank or unknown
                    // strings.
                    throw new System.NotImplementedException($"Unknown object type '{objectType}'");
            }
        }
    }
}
