/*
 * Turns an incoming deep-link URL into a call on one of the navigation callbacks that the host
 * assigns to the public Action fields, and also builds the URLs this resolver understands.
 * ResolveUrlWithAction strips the app or domain prefix, splits the rest into an operation plus an
 * optional numeric id, and then tries three resolvers in order: named known paths, the fixed table
 * of object operations, and finally generic entity list or detail links. Notification links get a
 * last check for a numeric notification id or a NotificationAction name. The static builders write
 * paths in the same shapes the parser reads back. Cleanup drops the callbacks it lists so the
 * host's handlers are no longer referenced.
 */
using System;
using System.Linq;
using NorvoNo.Notifications;
using NorvoNo.Reference;
using NorvoNo.SAL.Managers;
using NorvoNo.ViewModels;

namespace NorvoNo
{
    public class DeepLinkResolver : ICleanable
    {
        /// <summary>
        /// Navigation callbacks supplied by the host; each is invoked with ?. so an unassigned
        /// callback makes a matched link do nothing while the resolver still reports it as handled.
        /// </summary>
        public Action TaskListAction;
        public Action<long> TaskAction;
        public Action TaskCreateAction;
        public Action ContactListAction;
        public Action<long> ContactAction;
        public Action ContactCreateAction;
        public Action OrganisationListAction;
        public Action<long> OrganisationAction;
        public Action LeadListAction;
        public Action<long> LeadAction;
        public Action LeadCreateAction;
        public Action OpportunityListAction;
        public Action<long> OpportunityAction;
        public Action ProjectListAction;
        public Action<long> ProjectAction;
        public Action EventListAction;
        public Action<long> EventAction;
        public Action EmailListAction;
        public Action<long> EmailAction;
        public Action<long> NoteAction;
        /// <summary>
        /// Receives the id taken from the third path segment, cast to int, and the action parsed
        /// from the second segment of a "notifications/{action}/{id}" link.
        /// </summary>
        public Action<int, NotificationAction> NotificationAction;
        public Action NotificationUndoAction;
        public Action NotificationListAction;
        public Action NotificationSettingsAction;
        public Action SearchAction;
        public Action AudioRecorder;
        /// <summary>
        /// Fallback callbacks for object types that have no dedicated case: the first gets a type
        /// name from a list link, the second a type name and id from a details link.
        /// </summary>
        public Action<string> EntityListAction;
        public Action<string, long> EntityAction;
        public Action<long> TicketAction;
        public Action TicketCreateAction;
        public Action PendingFileAttachments;

        /// <summary>
        /// Lowercase path fragments shared by the parser's switch and the static link builders, so
        /// built links and parsed links use the same text.
        /// </summary>
        private const string NotificationsPath = "notifications";
        private const string NotificationListPath = "notifications/list";
        private const string NotificationsUndoPath = "notifications/undo";
        private const string NotificationSettingsPath = "notifications/settings";

        /// <summary>
        /// Returns true when some resolver claims the URL, even if the matching callback is null or
        /// a permission check meant nothing was invoked. Example:
        /// "…?returnurl=tasks/taskdetails/42" keeps "tasks/taskdetails/42", splits into three
        /// segments, gives operation "tasks/taskdetails" with id 42, and invokes TaskAction(42).
        /// </summary>
        public bool ResolveUrlWithAction(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;

            // Everything below, including the switch cases and the notification path constants, is
            // matched in lowercase.
            url = url.ToLower();
            string s;

            // Without a '?' the whole URL is the last part, so this branch is taken only when a
            // returnurl= or blade= value is present after the final '?'.
            var lastPart = url.Split('?').LastOrDefault();
            if (lastPart?.StartsWith("returnurl=", StringComparison.OrdinalIgnoreCase) == true ||
                lastPart?.StartsWith("blade=", StringComparison.OrdinalIgnoreCase) == true)
            {
                // Keeps only the value after the first '=', so a link nested in a returnurl
                // parameter is parsed as if it were the path itself.
                s = lastPart.Substring(lastPart.IndexOf('=') + 1) ?? "";
            }
            else if (url.StartsWith(CurrentApp.ToAlrivanDeepLinksUrl(), StringComparison.OrdinalIgnoreCase))
            {
                // The full deep-link base is tried before the shorter prefix, so the longer match
                // is the one removed.
                s = url.Substring(CurrentApp.ToAlrivanDeepLinksUrl().Length);
            }
            else if (url.StartsWith(CurrentApp.ToAlrivanDeepLinksUrlPrefix(), StringComparison.OrdinalIgnoreCase))
            {
                s = url.Substring(CurrentApp.ToAlrivanDeepLinksUrlPrefix().Length);
            }
            else
            {
                // For web links, everything after the first known domain followed by '/' becomes
                // the path; a URL matching no prefix or domain is parsed as it stands.
                var domain = Constants.AlrivanDeeplinkDomains.FirstOrDefault(x => url.IndexOf($"{x}/", StringComparison.OrdinalIgnoreCase) > -1);
                if (domain != null)
                    s = url.Substring(url.IndexOf($"{domain}/") + domain.Length + 1);
                else
                    s = url;
            }

            // Dropping empty entries lets doubled or trailing slashes collapse, e.g. a note link
            // built as "notes//3" still splits into ["notes", "3"].
            var components = s.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string operation = null;
            long objectId = 0;

            // A single segment such as "search" or "tasks" is the operation with id 0.
            if (components.Length == 1)
            {
                operation = components[0];
            }
            else if (components.Length >= 2)
            {
                // Assume operation with object type
                operation = components[0] + "/" + components[1];
                // With three or more segments the third must be a number; otherwise the URL is
                // rejected outright and no resolver is tried.
                if (components.Length >= 3)
                {
                    // Try to get object ID
                    if (!long.TryParse(components[2], out objectId))
                    {
                        return false;
                    }
                }
                else if (long.TryParse(components[1], out objectId))
                {
                    // Two segments whose second is numeric are a type plus id, e.g. "notes/7"
                    // becomes operation "notes" with id 7, which reaches NoteAction(7).
                    operation = components[0];
                }
            }

            // Reached when nothing but slashes, or nothing at all, remained after the prefix was
            // removed.
            if (operation == null)
                return false;

            // Known paths win over object operations, so a path that parses as a KnownDeepLinkPath
            // never reaches the object table.
            if (TryResolveOperationForKnownPath(operation))
                return true;

            if (TryResolveOperationForObject(operation, objectId))
                return true;

            // Notification links that the object table declined (it returns false for bare
            // "notifications") and that no entity rule matched are handled here.
            if (components[0] == NotificationsPath && components.Length > 1)
            {
                // The numeric check comes first because Enum.TryParse would also accept a number,
                // so "notifications/123" is treated as notification id 123 rather than an action
                // value.
                if (long.TryParse(components[1], out var notificationId))
                {
                    NavigateToNotification(notificationId);
                    return true;
                }

                // For "notifications/{action}/{id}" the id was already parsed from the third
                // segment into objectId; a link with only two segments passes 0.
                if (System.Enum.TryParse(components[1], true, out NotificationAction action))
                {
                    NotificationAction?.Invoke((int)objectId, action);
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Maps an operation to its callback. Matched cases return true whether or not the callback
        /// ran; a few cases return false to stop resolution; unmatched ones, and some Service-only
        /// types, fall through to the generic entity resolver.
        /// </summary>
        bool TryResolveOperationForObject(string operation, long objectId)
        {
            bool isKnownAlrivanType = true;

            operation = operation.ToLower();

            switch (operation)
            {
                case "tasks":
                case "list/task":
                case "list/tasks":
                    {
                        TaskListAction?.Invoke();
                        break;
                    }
                case "tasks/taskdetails":
                case "details/task":
                case "details/tasks":
                    {
                        TaskAction?.Invoke(objectId);
                        break;
                    }
                // Without create permission the link is still consumed but nothing opens, unlike
                // ticket creation below, which returns false.
                case "tasks/create":
                    {
                        if (PermissionsManager.CanCreateTasks)
                        {
                            TaskCreateAction?.Invoke();
                        }
                        break;
                    }
                case "ticket/create":
                case "tickets/create":
                    {
                        // Ticket links are only honoured in the Service app; in any other app the
                        // whole URL is reported as unresolved.
                        if (CurrentApp != StandardApp.Service || !PermissionsManager.CanCreateTickets)
                            return false;
                        TicketCreateAction?.Invoke();
                        break;
                    }
                case "details/ticket":
                    {
                        if (CurrentApp != StandardApp.Service)
                            return false;
                        TicketAction?.Invoke(objectId);
                        break;
                    }
                // In the Service app these go through the generic entity callbacks instead, e.g.
                // "list/ticket" calls EntityListAction("ticket") and "details/knowledgearticle"
                // calls EntityAction("knowledgearticle", id).
                case "list/ticket":
                case "list/knowledgearticle":
                case "details/knowledgearticle":
                    {
                        if (CurrentApp != StandardApp.Service)
                            return false;
                        isKnownAlrivanType = false;
                        break;
                    }
                case "contacts":
                case "list/contact":
                case "list/contacts":
                    {
                        ContactListAction?.Invoke();
                        break;
                    }
                case "contacts/create":
                    {
                        if (PermissionsManager.CanCreateContacts)
                        {
                            ContactCreateAction?.Invoke();
                        }
                        break;
                    }
                case "contacts/details":
                case "details/contact":
                case "details/contacts":
                    {
                        ContactAction?.Invoke(objectId);
                        break;
                    }
                case "organisations":
                case "organizations":
                case "list/organisation":
                case "list/organisations":
                case "list/organization":
                case "list/organizations":
                    {
                        OrganisationListAction?.Invoke();
                        break;
                    }
                case "organisations/details":
                case "organizations/details":
                case "details/organisation":
                case "details/organisations":
                case "details/organization":
                case "details/organizations":
                    {
                        OrganisationAction?.Invoke(objectId);
                        break;
                    }
                case "leads":
                case "list/lead":
                case "list/leads":
                    {
                        LeadListAction?.Invoke();
                        break;
                    }
                // Lead creation additionally needs a logged-in user with the leads feature
                // enabled.
                case "leads/create":
                    {
                        var userSettings = AlrivanServices.UserSettings;
                        if (PermissionsManager.CanCreateLeads && userSettings.LoggedIn && userSettings.IsLeadsFeatureEnabled)
                        {
                            LeadCreateAction?.Invoke();
                        }
                        break;
                    }
                case "leads/details":
                case "details/lead":
                case "details/leads":
                    {
                        LeadAction?.Invoke(objectId);
                        break;
                    }
                case "opportunities":
                case "list/opportunity":
                case "list/opportunities":
                    {
                        OpportunityListAction?.Invoke();
                        break;
                    }
                case "opportunities/details":
                case "details/opportunity":
                case "details/opportunities":
                    {
                        OpportunityAction?.Invoke(objectId);
                        break;
                    }
                case "projects":
                case "list/project":
                case "list/projects":
                    {
                        ProjectListAction?.Invoke();
                        break;
                    }
                case "projects/details":
                case "details/project":
                case "details/projects":
                    {
                        ProjectAction?.Invoke(objectId);
                        break;
                    }
                case "events":
                case "list/event":
                case "list/events":
                    {
                        EventListAction?.Invoke();
                        break;
                    }
                case "events/eventdetails":
                case "details/event":
                case "details/events":
                    {
                        EventAction?.Invoke(objectId);
                        break;
                    }
                case "messages":
                case "list/message":
                case "list/messages":
                case "list/email":
                case "list/emails":
                    {
                        EmailListAction?.Invoke();
                        break;
                    }
                case "messages/details":
                case "details/message":
                case "details/messages":
                case "details/email":
                case "details/emails":
                    {
                        EmailAction?.Invoke(objectId);
                        break;
                    }
                case "notes":
                case "details/note":
                case "details/notes":
                    {
                        NoteAction?.Invoke(objectId);
                        break;
                    }
                case NotificationListPath:
                    {
                        NotificationListAction?.Invoke();
                        break;
                    }
                // Bare "notifications" (also what "notifications/{id}" reduces to) returns false
                // here so ResolveUrlWithAction can handle the numeric id itself.
                case NotificationsPath:
                    return false;
                case NotificationsUndoPath:
                    {
                        NotificationUndoAction?.Invoke();
                        break;
                    }
                case NotificationSettingsPath:
                    {
                        NotificationSettingsAction?.Invoke();
                        break;
                    }
                case "pendingfileattachments":
                    {
                        PendingFileAttachments?.Invoke();
                        break;
                    }
                // Any other operation, e.g. "list/widget" or "details/widget", is offered to the
                // entity resolver.
                default:
                    isKnownAlrivanType = false;
                    break;
            }

            if (isKnownAlrivanType)
                return true;

            return TryResolveOperationForEntity(operation, objectId);
        }

        /// <summary>
        /// Returns true for any operation that parses as a KnownDeepLinkPath name,
        /// case-insensitively, even when the switch has no case for that value and nothing is
        /// invoked.
        /// </summary>
        bool TryResolveOperationForKnownPath(string operation)
        {         
            if (System.Enum.TryParse(operation, ignoreCase:true, out KnownDeepLinkPath knownPath))
            {
                switch (knownPath)
                {
                    case KnownDeepLinkPath.AudioRecorder:
                        AudioRecorder?.Invoke();
                        break;
                    case KnownDeepLinkPath.Search:
                        SearchAction?.Invoke();
                        break;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles generic shapes: "x" and "list/x" invoke EntityListAction("x"), "details/x"
        /// invokes EntityAction("x", objectId); any other two-part operation is rejected.
        /// </summary>
        bool TryResolveOperationForEntity(string operation, long objectId)
        {
            var components = operation.ToLower().Split('/');

            if (components.Length == 1)
            {
                EntityListAction?.Invoke(components[0]);
                return true;
            }
            
            if (components.Length >= 2)
            {
                // Only the first two segments matter; operation never has more than two since
                // ResolveUrlWithAction joins at most two.
                if (components[0].Equals("list"))
                {
                    EntityListAction?.Invoke(components[1]);
                    return true;
                }
                
                if (components[0].Equals("details"))
                {
                    EntityAction?.Invoke(components[1], objectId);
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Links built by these members use the notification path constants, so they resolve back
        /// through the notification cases of ResolveUrlWithAction.
        /// </summary>
        public static string NotificationListDeepLink => DeepLinkForKnownPath(NotificationListPath);

        public static string NotificationSettingsDeepLink => DeepLinkForKnownPath(NotificationSettingsPath);

        /// <summary>
        /// The action name is written in its enum casing; the parser lowercases it and parses it
        /// ignoring case, so it round-trips.
        /// </summary>
        public static string NotificationActionDeepLink(int presenterId, NotificationAction action)
            => DeepLinkForKnownPath($"{NotificationsPath}/{action}/{presenterId}");

        public static string NotificationDeepLink(long notificationId)
            => DeepLinkForKnownPath($"{NotificationsPath}/{notificationId}");

        public static string NotificationUndoDeepLink => DeepLinkForKnownPath(NotificationsUndoPath);

        public static string PendingFileAttachmentsDeepLink => DeepLinkForKnownPath("pendingfileattachments");

        /// <summary>
        /// Lowercases the enum name, matching the case-insensitive parse in
        /// TryResolveOperationForKnownPath.
        /// </summary>
        public static string DeepLinkForKnownPath(KnownDeepLinkPath knownDeepLinkPath)
        {
            var path = knownDeepLinkPath.ToString().ToLower();
            return $"{AlrivanServices.PlatformResolver.StandardApp.ToAlrivanDeepLinksUrl()}/{path}";
        }

        /// <summary>
        /// Appends the path to the base URL of the running app without validating it.
        /// </summary>
        public static string DeepLinkForKnownPath(string path)
            => $"{AlrivanServices.PlatformResolver.StandardApp.ToAlrivanDeepLinksUrl()}/{path}";
        
        /// <summary>
        /// Builds a link for a type and id: -1 gives a list link, 0 a create link, a positive id a
        /// details link. Examples: Contact 15 gives "{base}/contacts/details/15", Task 9
        /// "{base}/tasks/taskdetails/9", Entity "widget" with id 4 "{base}/details/widget/4". Each
        /// resolves back to the matching callback.
        /// </summary>
        public static string DeepLinkForObject(Reference.ObjectType objectType, long objectId = -1, string objectName = null)
        {
            // An Entity link needs a type name because the name is the path.
            if (objectType == Reference.ObjectType.Entity && string.IsNullOrEmpty(objectName))
            {
                throw new ArgumentException("objectName cannot be null if objectType = Entity");
            }
            
            var urlPath = string.Empty;

            switch (objectType)
            {
                case Reference.ObjectType.Contact:
                case Reference.ObjectType.Organisation:
                case Reference.ObjectType.Project:
                case Reference.ObjectType.Lead:
                case Reference.ObjectType.Event:
                case Reference.ObjectType.Task:
                case Reference.ObjectType.Note:
                    // These types pluralise by adding "s" to the lowercase enum name, e.g. Contact
                    // becomes "contacts"; Opportunity and Email have irregular paths and are
                    // handled below.
                    urlPath = $"{objectType.ToString().ToLower()}s";
                    break;
                case Reference.ObjectType.Opportunity:
                    urlPath = "opportunities";
                    break;
                case Reference.ObjectType.Email:
                    urlPath = "messages";
                    break;
                case Reference.ObjectType.Entity:
                    urlPath = objectName.ToLower();
                    break;
                default:
                    urlPath = string.Empty;
                    break;
            }

            var objectPath = string.Empty;

            if (objectId != -1)
            {
                if (objectId == 0)
                {
                    objectPath = $"/{objectPath}/create";
                }
                else
                {
                    // Tasks and events use their own detail words, matching the
                    // "tasks/taskdetails" and "events/eventdetails" cases of the parser.
                    switch (objectType)
                    {
                        case Reference.ObjectType.Task:
                            objectPath = "taskdetails";
                            break;
                        case Reference.ObjectType.Event:
                            objectPath = "eventdetails";
                            break;
                        // A note link becomes "notes//{id}", which the parser's empty-entry
                        // removal reads as operation "notes" with the id.
                        case Reference.ObjectType.Note:
                            objectPath = string.Empty;
                            break;
                        default:
                            objectPath = "details";
                            break;
                    }

                    objectPath = $"/{objectPath}/{objectId}";
                }
            }

            // Entity details use the "details/{type}/{id}" order, which the generic entity
            // resolver expects, instead of "{type}/details/{id}".
            if (objectType == Reference.ObjectType.Entity && objectId > 0)
                return $"{AlrivanServices.PlatformResolver.StandardApp.ToAlrivanDeepLinksUrl()}/details/{urlPath}/{objectId}";

            return $"{AlrivanServices.PlatformResolver.StandardApp.ToAlrivanDeepLinksUrl()}/{urlPath}{objectPath}";
        }
        
        /// <summary>
        /// Clears the callbacks assigned null below so the host's handlers are no longer referenced
        /// from this resolver.
        /// </summary>
        public void Cleanup()
        {
            TaskListAction = null;
            TaskAction = null;
            TaskCreateAction = null;
            ContactListAction = null;
            ContactAction = null;
            ContactCreateAction = null;
            OrganisationListAction = null;
            OrganisationAction = null;
            LeadListAction = null;
            LeadAction = null;
            LeadCreateAction = null;
            OpportunityListAction = null;
            OpportunityAction = null;
            ProjectListAction = null;
            ProjectAction = null;
            EventListAction = null;
            EventAction = null;
            EmailListAction = null;
            EmailAction = null;
            NoteAction = null;
            AudioRecorder = null;
            NotificationAction = null;
            NotificationUndoAction = null;
            NotificationListAction = null;
            NotificationSettingsAction = null;
            SearchAction = null;
            EntityListAction = null;
            EntityAction = null;
            PendingFileAttachments = null;
        }

        /// <summary>
        /// Opens the subject of a stored notification. When the id is not in storage nothing
        /// happens, yet the caller still reports the link as handled.
        /// </summary>
        private void NavigateToNotification(long notificationId)
        {
            var notification = NotificationStorage.Notifications.Get(notificationId);
            if (notification == null) return;

            // A notification without a subject type or id can only open the notification list.
            if (string.IsNullOrEmpty(notification.SUBJECT_TYPE) || !notification.SUBJECT_ID.HasValue)
            {
                NotificationListAction?.Invoke();
                return;
            }

            var objectId = notification.SUBJECT_ID.Value;

            switch (notification.SubjectType)
            {
                case Reference.ObjectType.Contact:
                    ContactAction?.Invoke(objectId);
                    break;
                case Reference.ObjectType.Organisation:
                    OrganisationAction?.Invoke(objectId);
                    break;
                case Reference.ObjectType.Project:
                    ProjectAction?.Invoke(objectId);
                    break;
                case Reference.ObjectType.Opportunity:
                    OpportunityAction?.Invoke(objectId);
                    break;
                case Reference.ObjectType.Lead:
                    LeadAction?.Invoke(objectId);
                    break;
                case Reference.ObjectType.Email:
                    EmailAction?.Invoke(objectId);
                    break;
                case Reference.ObjectType.Event:
                    EventAction?.Invoke(objectId);
                    break;
                case Reference.ObjectType.Task:
                    TaskAction?.Invoke(objectId);
                    break;
                case Reference.ObjectType.Note:
                    NoteAction?.Invoke(objectId);
                    break;
                // Entity subjects pass the raw SUBJECT_TYPE string as the type name for the
                // generic entity callback.
                case Reference.ObjectType.Entity:
                    EntityAction?.Invoke(notification.SUBJECT_TYPE, objectId);
                    break;
                default:
                    NotificationListAction?.Invoke();
                    break;
            }

            // Marking read runs on a background task without being awaited, so navigation is not
            // held up; the early returns above skip both this and the tapped notice.
            System.Threading.Tasks.Task.Run(() => PushNotificationCenter.MarkRead(notificationId, isFromNotification: true));
            PushNotificationCenter.OnNotificationTapped(notification.NotificationType);
        }

        /// <summary>
        /// Resolved from the service container on every access rather than cached in a field.
        /// </summary>
        private INotificationStorage NotificationStorage => ServiceContainer.Resolve<INotificationStorage>(true);

        /// <summary>
        /// Read on each use, so the Service-only checks follow the platform resolver's current app.
        /// </summary>
        private StandardApp CurrentApp => AlrivanServices.PlatformResolver.StandardApp;
    }
}
