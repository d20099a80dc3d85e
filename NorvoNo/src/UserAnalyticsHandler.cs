using System;
using System.Collections.Generic;
using System.Reflection;

namespace NorvoNo
{
    using SAL;
    using System.Linq;
    using Tracking;
    using Reference;

    /// <summary>
    /// Forwards user actions to the analytics client. Unknown actions and disabled tracking are
    /// ignored, and tracking failures are swallowed so analytics never affects the caller.
    /// </summary>
    public class UserAnalyticsHandler : IUserAnalyticsHandler
    {
        private UserAnalyticsClient client;

        private const string LastActivationDateKey = "SegmentIO.LastActivationDateKey";
        
        public bool Enabled { get; set; } = true;

        public UserAnalyticsHandler()
        {
            client = new UserAnalyticsClient();
        }

        public void TrackAppActivate()
        {
            if (AlrivanServices.UserSettings.LoggedIn)
            {
                // Only do once in a 24 hour period
                var lastActivated = AlrivanServices.Settings.GetDateTimeUTC(LastActivationDateKey);
                // Uses TotalDays > 1, so it fires only after more than 24 hours have passed, for
                // example not at 23.9 hours.
                if (lastActivated == null || (DateTime.UtcNow - lastActivated.Value).TotalDays > 1)
                {
                    // Update last activation date first in case there's a problem with the PostAction and we end up
                    // PostActioning twice.
                    AlrivanServices.Settings.PutAndSave(LastActivationDateKey, DateTime.UtcNow);
                    PostAction(UserAction.AppActivated);
                }
            }
        }
        
        /// <summary>
        /// Record a request by the user to perform an action.
        /// </summary>
        public void PostAction(UserAction action)
        {
            if (!Enabled)
                return;
            
            if (action == UserAction.Unknown)
            {
                // Ignore.  This allows properties of static analytic descriptors to remain set to "Unknown" when they
                // aren't actually supposed to be invoked.  If something does invoke them, then we can't actually surface
                // the API calls required to identify them.  This way we just get missing analytics data instead of
                // weird behaviors which may bite us later.
                return;
            }

            try
            {
                client.Track(AlrivanServices.UserSettings.ApiKey, action, null);
            }
            catch (Exception)
            {
            }
        }

        public void PostAction(UserAction activity, string details)
        {
            // A null details value sends an empty property dictionary rather than null.
            var properties = new Dictionary<UserActionPropertyKey, string>();
            if (details != null)
                properties.Add(UserActionPropertyKey.Details, details);
            PostAction(activity, properties);
        }

        public void PostAction(UserAction action, Dictionary<UserActionPropertyKey, string> properties)
        {
            if (!Enabled)
                return;
            
            if (action == UserAction.Unknown)
            {
                // Ignore.  This allows properties of static analytic descriptors to remain set to "Unknown" when they
                // aren't actually supposed to be invoked.  If something does invoke them, then we can't actually surface
                // the API calls required to identify them.  This way we just get missing analytics data instead of
                // weird behaviors which may bite us later.
                return;
            }

            try
            {
                client.Track(AlrivanServices.UserSettings.ApiKey, action, properties);
            }
            catch (Exception)
            {
            }
        }

        public void PostCrudAction<T>(CrudType crudType)
        {
            PostCrudAction(typeof(T), crudType);
        }

        public void PostCrudAction(Type type, CrudType crudType)
        {
            // Takes the first attribute matching crudType. A type without one posts nothing.
            var crudUserActionAttribute = type.GetCustomAttributes<CrudUserActionAttribute>()
                .Where(x => x.CrudType == crudType)
                .FirstOrDefault();

            if (crudUserActionAttribute != null)
            {
                PostAction(crudUserActionAttribute.UserAction);
            }
        }

        public void PostRecordUpdate(RecordUpdateKind kind, ObjectType recordType)
        {
            switch (kind)
            {

                case RecordUpdateKind.Add:
                case RecordUpdateKind.Update:
                case RecordUpdateKind.Delete:
                    // The record type is mapped to its model table type, whose
                    // CrudUserActionAttribute entries pick the action to post.
                    var modelObjectType = recordType.ObjectTypeToTable();
                    CrudType crudType;
                    switch (kind)
                    {
                        case RecordUpdateKind.Add:
                            crudType = CrudType.Create;
                            break;
                        case RecordUpdateKind.Update:
                            crudType = CrudType.Update;
                            break;
                        case RecordUpdateKind.Delete:
                            crudType = CrudType.Delete;
                            break;
                        default:
                            // Not reachable, because the outer switch only admits these three
                            // kinds, but it lets the compiler see that crudType is assigned.
                            throw new ArgumentException("No CrudType is defined for the given RecordUpdateKind");
                    }
                    PostCrudAction(modelObjectType, crudType);
                    break;

                default:
                    // Any other kind throws, so callers must pass only Add, Update or Delete.
                    throw new ArgumentException("Unsupported record update kind");
            }
        }

        public void PostCrudAction(FullObjectType fullObjectType, CrudType crudType)
        {
            var userAction = fullObjectType.ToCrudUserAction(crudType);
            if (userAction != UserAction.Unknown)
            {
                PostAction(userAction);
            }
        }
    }
}
