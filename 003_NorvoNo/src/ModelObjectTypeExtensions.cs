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
            var res = objectType.ObjectTypeToResourceName(plural);
            if (res == null)
            {
                // no translation needed if plural
                if (plural)
                    return string.Empty;

                string localized;
                if (objectType.ToString().TryGetLocalized(out localized))
                    return localized;

                return string.Empty;
            }

            return res.Value.ToLocalized();
        }

        /// <summary>
        /// The two switches differ: FILEATTACHMENT has a plural resource but no singular one, so
        /// its singular name comes from the enum-name lookup. Any kind not listed returns null.
        /// </summary>
        private static ResourceName? ObjectTypeToResourceName(this ObjectType objectType, bool plural)
        {
            ResourceName? res = null;

            if (plural)
            {
                switch (objectType)
                {
                    case ObjectType.ORGANISATION:
                        res = ResourceName.Organizations;
                        break;
                    case ObjectType.CONTACT:
                        res = ResourceName.Contacts;
                        break;
                    case ObjectType.LEAD:
                        res = ResourceName.Leads;
                        break;
                    case ObjectType.PROJECT:
                        res = ResourceName.Projects;
                        break;
                    case ObjectType.OPPORTUNITY:
                        res = ResourceName.Opportunities;
                        break;
                    case ObjectType.TASK:
                        res = ResourceName.Tasks;
                        break;
                    case ObjectType.EMAIL:
                        res = ResourceName.Emails;
                        break;
                    case ObjectType.COMMENT:
                        res = ResourceName.Comments;
                        break;
                    case ObjectType.NOTE:
                        res = ResourceName.Notes;
                        break;
                    case ObjectType.FILEATTACHMENT:
                        res = ResourceName.Attachments;
                        break;
                    case ObjectType.EVENT:
                        res = ResourceName.Events;
                        break;
                    case ObjectType.USER:
                        res = ResourceName.Users;
                        break;
                    case ObjectType.Entity:
                        res = ResourceName.Entities;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (objectType)
                {
                    case ObjectType.ORGANISATION:
                        res = ResourceName.Organization;
                        break;
                    case ObjectType.CONTACT:
                        res = ResourceName.Contact;
                        break;
                    case ObjectType.LEAD:
                        res = ResourceName.Lead;
                        break;
                    case ObjectType.PROJECT:
                        res = ResourceName.Project;
                        break;
                    case ObjectType.OPPORTUNITY:
                        res = ResourceName.Opportunity;
                        break;
                    case ObjectType.TASK:
                        res = ResourceName.Task;
                        break;
                    case ObjectType.EMAIL:
                        res = ResourceName.Email;
                        break;
                    case ObjectType.COMMENT:
                        res = ResourceName.Comment;
                        break;
                    case ObjectType.NOTE:
                        res = ResourceName.Note;
                        break;
                    case ObjectType.EVENT:
                        res = ResourceName.Event;
                        break;
                    case ObjectType.USER:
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
            switch (objectType)
            {
                case ObjectType.CONTACT:
                    return "CONTACT";
                case ObjectType.LEAD:
                    return "LEAD";
                case ObjectType.ORGANISATION:
                    return "ORGANISATION";
                case ObjectType.OPPORTUNITY:
                    return "OPPORTUNITY";
                case ObjectType.PROJECT:
                    return "PROJECT";
                default:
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
                case ObjectType.ORGANISATION:
                    return typeof(Organisation);

                case ObjectType.CONTACT:
                    return typeof(Contact);

                case ObjectType.LEAD:
                    return typeof(Lead);

                case ObjectType.PROJECT:
                    return typeof(NorvoNo.BL.Project);

                case ObjectType.OPPORTUNITY:
                    return typeof(Opportunity);

                case ObjectType.TASK:
                    return typeof(NorvoNo.BL.Task);

                case ObjectType.EMAIL:
                    return typeof(Email);

                case ObjectType.COMMENT:
                    return typeof(Comment);

                case ObjectType.NOTE:
                    return typeof(Note);

                case ObjectType.FILEATTACHMENT:
                    return typeof(FileAttachment);

                case ObjectType.EVENT:
                    return typeof(Event);

                case ObjectType.FILECLOUDHOSTED:
                    return typeof(CloudFileAttachment);

                case ObjectType.CLOUDFILEATTACHMENT:
                    return typeof(GoogleDriveFileAttachment);

                case ObjectType.USER:
                    return typeof(User);

                case ObjectType.MILESTONE:
                    return typeof(Milestone);

                case ObjectType.Entity:
                    return typeof(Entity);

                case ObjectType.LINK:
                    return typeof(Link);

                default:
                    throw new System.NotImplementedException($"Unknown object type '{objectType}'");
            }
        }
    }
}
