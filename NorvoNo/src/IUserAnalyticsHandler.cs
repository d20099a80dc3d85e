/*
 * Analytics handler for app activation, user actions, CRUD actions and record updates, with a
 * settable Enabled flag.
 */
using System;
using System.Collections.Generic;
using NorvoNo.Reference;
using NorvoNo.SAL;

namespace NorvoNo
{
    public interface IUserAnalyticsHandler
    {
        void TrackAppActivate();
        void PostAction(UserAction action);
        void PostAction(UserAction action, string details);
        void PostAction(UserAction action, Dictionary<UserActionPropertyKey, string> properties);
        /// <summary>
        /// CRUD posts identify the object by full object type, by generic type argument, or by a
        /// Type value.
        /// </summary>
        void PostCrudAction(FullObjectType fullObjectType, CrudType crudType);
        void PostCrudAction<T>(CrudType crudType);
        void PostCrudAction(Type type, CrudType crudType);
        void PostRecordUpdate(RecordUpdateKind kind, ObjectType recordType);
        bool Enabled { get; set; }
    }
}
