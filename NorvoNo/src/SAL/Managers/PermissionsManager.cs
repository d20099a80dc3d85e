/*
 * Answers create, read, edit and delete questions for the current account by walking
 * AuthorizationService.AccountInfo down to its permission objects on every call. Nothing is
 * cached, so a changed account is seen at once. Every check is null-safe and answers false when
 * any step of the chain, or the flag itself, is missing. The named properties read one dedicated
 * ObjectPermissions per record kind. The generic, ObjectType and string overloads all end in
 * GetObjectPermissions, which searches the OBJECT_PERMISSIONS list by name. These are separate
 * sources within UserPermissions, so a named property and a lookup for the same kind can disagree.
 */
using NorvoNo.BL;
using NorvoNo.Reference;
using System;
using System.Linq;

namespace NorvoNo.SAL.Managers
{
    public static class PermissionsManager
    {
        /// <summary>
        /// Each of these yields null when there is no account, no PERMISSIONS or no
        /// USER_PERMISSIONS, and the public checks below turn that null into false.
        /// </summary>
        private static ObjectPermissions ContactPermissions => UserPermissions?.ContactPermissions;
        private static ObjectPermissions EmailPermissions => UserPermissions?.EmailPermissions;
        private static ObjectPermissions LeadPermissions => UserPermissions?.LeadPermissions;
        private static ObjectPermissions OpportunityPermissions => UserPermissions?.OpportunityPermissions;
        private static ObjectPermissions OrganisationPermissions => UserPermissions?.OrganisationPermissions;
        private static ObjectPermissions ProjectPermissions => UserPermissions?.ProjectPermissions;
        private static ObjectPermissions TaskPermissions => UserPermissions?.TaskPermissions;
        private static ObjectPermissions EventPermissions => UserPermissions?.EventPermissions;
        private static ObjectPermissions NotePermissions => UserPermissions?.NotePermissions;
        private static ObjectPermissions CommentPermissions => UserPermissions?.CommentPermissions;
        private static ObjectPermissions FileAttachmentPermissions => UserPermissions?.FileAttachmentPermissions;
        private static ObjectPermissions CloudHostedFilePermissions => UserPermissions?.CloudHostedFilePermissions;
        private static ObjectPermissions GoogleDocPermissions => UserPermissions?.GoogleDocPermissions;
        private static ObjectPermissions TicketPermissions => UserPermissions?.TicketPermissions;

        /// <summary>
        /// Reads the flag on the top-level Permissions object rather than on UserPermissions; false
        /// when no account is loaded.
        /// </summary>
        public static bool RecordPermissionsEnabled => Permissions?.RECORD_PERMISSIONS_ENABLED ?? false;
        public static bool CanReadContacts => ContactPermissions?.CAN_READ ?? false;
        public static bool CanReadEmails => EmailPermissions?.CAN_READ ?? false;
        public static bool CanReadLeads => LeadPermissions?.CAN_READ ?? false;
        public static bool CanReadOpportunities => OpportunityPermissions?.CAN_READ ?? false;
        public static bool CanReadOrganisations => OrganisationPermissions?.CAN_READ ?? false;
        public static bool CanReadProjects => ProjectPermissions?.CAN_READ ?? false;
        public static bool CanReadTasks => TaskPermissions?.CAN_READ ?? false;
        public static bool CanReadEvents => EventPermissions?.CAN_READ ?? false;
        public static bool CanReadNotes => NotePermissions?.CAN_READ ?? false;
        public static bool CanReadComments => CommentPermissions?.CAN_READ ?? false;
        /// <summary>
        /// True if any one of the three attachment kinds is readable. Evaluation stops at the first
        /// true, so when file attachments are readable the other two are not looked up.
        /// </summary>
        public static bool CanReadAnyAttachmentType => CanReadFileAttachments || CanReadCloudHostedFilePermissions || CanReadGoogleDocs;
        public static bool CanReadFileAttachments => FileAttachmentPermissions?.CAN_READ ?? false;
        public static bool CanReadCloudHostedFilePermissions => CloudHostedFilePermissions?.CAN_READ ?? false;
        public static bool CanReadGoogleDocs => GoogleDocPermissions?.CAN_READ ?? false;
        public static bool CanReadTickets => TicketPermissions?.CAN_READ ?? false;

        /// <summary>
        /// Create checks follow the same pattern as the read checks: a missing permissions object
        /// and a false flag give the same false result.
        /// </summary>
        public static bool CanCreateContacts => ContactPermissions?.CAN_CREATE ?? false;
        public static bool CanCreateEmails => EmailPermissions?.CAN_CREATE ?? false;
        public static bool CanCreateLeads => LeadPermissions?.CAN_CREATE ?? false;
        public static bool CanCreateOpportunities => OpportunityPermissions?.CAN_CREATE ?? false;
        public static bool CanCreateOrganisations => OrganisationPermissions?.CAN_CREATE ?? false;
        public static bool CanCreateProjects => ProjectPermissions?.CAN_CREATE ?? false;
        public static bool CanCreateTasks => TaskPermissions?.CAN_CREATE ?? false;
        public static bool CanCreateEvents => EventPermissions?.CAN_CREATE ?? false;
        public static bool CanCreateNotes => NotePermissions?.CAN_CREATE ?? false;
        public static bool CanCreateComments => CommentPermissions?.CAN_CREATE ?? false;
        public static bool CanCreateFileAttachments => FileAttachmentPermissions?.CAN_CREATE ?? false;
        public static bool CanCreateCloudHostedFilePermissions => CloudHostedFilePermissions?.CAN_CREATE ?? false;
        public static bool CanCreateGoogleDocs => GoogleDocPermissions?.CAN_CREATE ?? false;
        public static bool CanCreateTickets => TicketPermissions?.CAN_CREATE ?? false;

        /// <summary>
        /// The edit and delete groups likewise take the flag from the named ObjectPermissions, not
        /// from the OBJECT_PERMISSIONS list.
        /// </summary>
        public static bool CanEditContacts => ContactPermissions?.CAN_EDIT ?? false;
        public static bool CanEditEmails => EmailPermissions?.CAN_EDIT ?? false;
        public static bool CanEditLeads => LeadPermissions?.CAN_EDIT ?? false;
        public static bool CanEditOpportunities => OpportunityPermissions?.CAN_EDIT ?? false;
        public static bool CanEditOrganisations => OrganisationPermissions?.CAN_EDIT ?? false;
        public static bool CanEditProjects => ProjectPermissions?.CAN_EDIT ?? false;
        public static bool CanEditTasks => TaskPermissions?.CAN_EDIT ?? false;
        public static bool CanEditEvents => EventPermissions?.CAN_EDIT ?? false;
        public static bool CanEditNotes => NotePermissions?.CAN_EDIT ?? false;
        public static bool CanEditComments => CommentPermissions?.CAN_EDIT ?? false;
        public static bool CanEditFileAttachments => FileAttachmentPermissions?.CAN_EDIT ?? false;
        public static bool CanEditCloudHostedFilePermissions => CloudHostedFilePermissions?.CAN_EDIT ?? false;
        public static bool CanEditGoogleDocs => GoogleDocPermissions?.CAN_EDIT ?? false;
        public static bool CanEditTickets => TicketPermissions?.CAN_EDIT ?? false;

        public static bool CanDeleteContacts => ContactPermissions?.CAN_DELETE ?? false;
        public static bool CanDeleteEmails => EmailPermissions?.CAN_DELETE ?? false;
        public static bool CanDeleteLeads => LeadPermissions?.CAN_DELETE ?? false;
        public static bool CanDeleteOpportunities => OpportunityPermissions?.CAN_DELETE ?? false;
        public static bool CanDeleteOrganisations => OrganisationPermissions?.CAN_DELETE ?? false;
        public static bool CanDeleteProjects => ProjectPermissions?.CAN_DELETE ?? false;
        public static bool CanDeleteTasks => TaskPermissions?.CAN_DELETE ?? false;
        public static bool CanDeleteEvents => EventPermissions?.CAN_DELETE ?? false;
        public static bool CanDeleteNotes => NotePermissions?.CAN_DELETE ?? false;
        public static bool CanDeleteComments => CommentPermissions?.CAN_DELETE ?? false;
        public static bool CanDeleteFileAttachments => FileAttachmentPermissions?.CAN_DELETE ?? false;
        public static bool CanDeleteCloudHostedFile => CloudHostedFilePermissions?.CAN_DELETE ?? false;
        public static bool CanDeleteGoogleDocs => GoogleDocPermissions?.CAN_DELETE ?? false;
        public static bool CanDeleteTickets => TicketPermissions?.CAN_DELETE ?? false;

        /// <summary>
        /// Maps T to an ObjectType through TypeExtensions.GetObjectType and passes it to the
        /// ObjectType overload, so a T that maps to Entity throws there.
        /// </summary>
        public static bool CanRead<T>() => CanRead(TypeExtensions.GetObjectType(typeof(T)));
        public static bool CanRead(ObjectType objectType)
        {
            // Entity is refused because its enum name alone would become the lookup key; the
            // exception sends callers to the string overload, where they supply the object name
            // themselves.
            if (objectType == ObjectType.Entity)
            {
                throw new InvalidOperationException("Use overload CanRead(string objectName) with entity types.");
            }

            // The enum name becomes the lookup key and is matched ignoring case. For example, a
            // member named Task would match an entry whose OBJECT_TYPE is "TASK".
            return CanRead(objectType.ToString());
        }
        /// <summary>
        /// No matching entry gives null and therefore false, the same answer as an explicit
        /// CAN_READ of false.
        /// </summary>
        public static bool CanRead(string objectName) => GetObjectPermissions(objectName)?.CAN_READ ?? false;

        public static bool CanCreate<T>() => CanCreate(TypeExtensions.GetObjectType(typeof(T)));
        public static bool CanCreate(ObjectType objectType)
        {
            if (objectType == ObjectType.Entity)
            {
                throw new InvalidOperationException("Use overload CanCreate(string objectName) with entity types.");
            }

            return CanCreate(objectType.ToString());
        }
        /// <summary>
        /// Same lookup as CanRead; only the flag read from the matched entry differs.
        /// </summary>
        public static bool CanCreate(string objectName) => GetObjectPermissions(objectName)?.CAN_CREATE ?? false;

        public static bool CanEdit<T>() => CanEdit(TypeExtensions.GetObjectType(typeof(T)));
        public static bool CanEdit(ObjectType objectType)
        {
            if (objectType == ObjectType.Entity)
            {
                throw new InvalidOperationException("Use overload CanEdit(string objectName) with entity types.");
            }

            return CanEdit(objectType.ToString());
        }
        public static bool CanEdit(string objectName) => GetObjectPermissions(objectName)?.CAN_EDIT ?? false;

        public static bool CanDelete<T>() => CanDelete(TypeExtensions.GetObjectType(typeof(T)));
        /// <summary>
        /// Delete overloads mirror the read, create and edit ones, including the exception for
        /// Entity.
        /// </summary>
        public static bool CanDelete(ObjectType objectType)
        {
            if (objectType == ObjectType.Entity)
            {
                throw new InvalidOperationException("Use overload CanDelete(string objectName) with entity types.");
            }

            return CanDelete(objectType.ToString());
        }

        public static bool CanDelete(string objectName) => GetObjectPermissions(objectName)?.CAN_DELETE ?? false;

        /// <summary>
        /// Read afresh on each access. A null AccountInfo makes every check in this class return
        /// false, except that the ObjectType overloads still throw for Entity first.
        /// </summary>
        private static Permissions Permissions => AuthorizationService.AccountInfo?.PERMISSIONS;

        private static UserPermissions UserPermissions => Permissions?.USER_PERMISSIONS;

        public static ObjectPermissions GetObjectPermissions(string objectName)
        {
            // Returns the first entry whose OBJECT_TYPE equals the name ignoring case, so if the
            // list holds duplicates the earlier one wins. Returns null when nothing matches or the
            // list is missing. An entry with a null OBJECT_TYPE throws NullReferenceException if
            // it is reached before a match.
            return UserPermissions?.OBJECT_PERMISSIONS?.FirstOrDefault(x => x.OBJECT_TYPE.Equals(objectName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
