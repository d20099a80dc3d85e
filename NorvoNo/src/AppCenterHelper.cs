/*
 * Turns navigation actions into analytics events: each public method formats a name from
 * AppCenterEvents with the object type and passes it, with optional properties, to
 * AlrivanServices.AppCenter.TrackEvent. All but the list event go through TrackNavToSingleEvent,
 * which builds a property dictionary from an optional id and name. The FullObjectType overloads
 * take type and name from that object, and the dismiss-from-edit entry point chooses the new or
 * edit event by whether the id is zero.
 */
using NorvoNo.Reference;
using System.Collections.Generic;

namespace NorvoNo
{
    /// <summary>
    /// Helper methods for tracking navigation analytics events.
    /// </summary>
    public static class AppCenterHelper
    {
        /// <summary>
        /// Calls TrackEvent directly instead of through TrackNavToSingleEvent, using the key/value
        /// overload only when a name is given; list events never carry an object id.
        /// </summary>
        public static void TrackNavToListEvent(
            ObjectType objectType,
            string objectName = null)
        {
            if (objectName == null)
            {
                AlrivanServices.AppCenter.TrackEvent(
                    string.Format(AppCenterEvents.NavigateToXList, objectType), null);
            }
            else
            {
                AlrivanServices.AppCenter.TrackEvent(
                    string.Format(AppCenterEvents.NavigateToXList, objectType),
                    "objectName", objectName);
            }
        }

        /// <summary>
        /// The name holds both the object type and the tab, so the same record opened on different
        /// tabs gives distinct event names; left at its default, the tab part reads Unknown.
        /// </summary>
        public static void TrackNavToDetailEvent(
            ObjectType objectType,
            long objectId,
            string objectName = null,
            DetailTabType detailTabType = DetailTabType.Unknown)
        {
            TrackNavToSingleEvent(
                string.Format(AppCenterEvents.NavigateToXDetail, objectType, detailTabType),
                    objectId,
                    objectName);
        }

        public static void TrackNavToConversionEvent(
            FullObjectType fot,
            long objectId)
        {
            TrackNavToSingleEvent(
                string.Format(AppCenterEvents.NavigateToXConversion, fot.ObjectType),
                    objectId,
                    fot.ObjectName);
        }

        public static void TrackNavToEditEvent(
            FullObjectType fot,
            long objectId)
        {
            TrackNavToSingleEvent(
                string.Format(AppCenterEvents.NavigateToXEdit, fot.ObjectType),
                    objectId,
                    fot.ObjectName);
        }

        public static void TrackNavToEditEvent(
            ObjectType objectType,
            long objectId,
            string objectName = null)
        {
            TrackNavToSingleEvent(
                string.Format(AppCenterEvents.NavigateToXEdit, objectType),
                    objectId,
                    objectName);
        }

        /// <summary>
        /// A new object has no id yet, so null is passed and no objectId property is sent.
        /// </summary>
        public static void TrackNavToNewEvent(
            FullObjectType fot)
        {
            TrackNavToSingleEvent(
                string.Format(AppCenterEvents.NavigateToXNew, fot.ObjectType),
                    null,
                    fot.ObjectName);
        }

        public static void TrackNavToNewEvent(
            ObjectType objectType,
            string objectName = null)
        {
            TrackNavToSingleEvent(
                string.Format(AppCenterEvents.NavigateToXNew, objectType),
                    null,
                    objectName);
        }

        public static void TrackNavDismissDetailEvent(
            ObjectType objectType,
            long objectId,
            string objectName = null)
        {
            TrackNavToSingleEvent(
                string.Format(AppCenterEvents.NavigateDismissXDetail, objectType),
                    objectId,
                    objectName);
        }

        /// <summary>
        /// Private; reached only through TrackNavDismissFromEditEvent.
        /// </summary>
        static void TrackNavDismissEditEvent(
            ObjectType objectType,
            long objectId,
            string objectName = null)
        {
            TrackNavToSingleEvent(
                string.Format(AppCenterEvents.NavigateDismissXEdit, objectType),
                    objectId,
                    objectName);
        }

        static void TrackNavDismissNewEvent(
            ObjectType objectType,
            string objectName = null)
        {
            TrackNavToSingleEvent(
                string.Format(AppCenterEvents.NavigateDismissXNew, objectType),
                    null,
                    objectName);
        }

        /// <summary>
        /// An id of 0 is treated as an unsaved object, so the dismiss-new event is sent without an
        /// id; any other id, negative ones included, sends the dismiss-edit event with that id.
        /// </summary>
        public static void TrackNavDismissFromEditEvent(ObjectType objectType, long objectId, string objectName = null )
        {
            if (objectId==0) // New
                TrackNavDismissNewEvent(objectType, objectName);
            else
                TrackNavDismissEditEvent(objectType, objectId, objectName);
        }

        /// <summary>
        /// objectId is nullable so new-object events can omit it; a zero id passed by other callers
        /// is still sent as "0".
        /// </summary>
        static void TrackNavToSingleEvent(
            string eventName,
            long? objectId = null,
            string objectName = null)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            if (objectId != null)
                dict["objectId"] = objectId.Value.ToString();
            if (objectName != null)
                dict["objectName"] = objectName;
            // An empty dictionary is replaced by null, so events without properties are sent the
            // same way as a list event without a name.
            if (dict.Count > 0)
                AlrivanServices.AppCenter.TrackEvent(eventName, dict);
            else
                AlrivanServices.AppCenter.TrackEvent(eventName, null);
        }
    }
}
