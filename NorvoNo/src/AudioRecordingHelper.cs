/*
 * Builds the initial entity fields for a new recorded item linked to a related object. The shape
 * depends on the related object's type. Opportunities, organisations, contacts, leads and projects
 * get a title plus a generic link ID and link type. Tasks and emails get a body plus their own ID
 * field.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;

namespace NorvoNo
{
    public static class AudioRecordingHelper
    {
        /// <summary>
        /// The related object must not be null, because its ObjectType is read at once.
        /// </summary>
        public static List<EntityField> CreatePreloadedFields(string title, RelatedObject related)
        {
            switch (related.ObjectType)
            {
                // These five types share the generic link pair, with ObjectName stored as the link
                // type.
                case Reference.ObjectType.Opportunity:
                case Reference.ObjectType.Organisation:
                case Reference.ObjectType.Contact:
                case Reference.ObjectType.Lead:
                case Reference.ObjectType.Project:
                    return new List<EntityField>
                    {
                        new EntityField
                        {
                            FIELD_ID = "TITLE",
                            STRING_VALUE = title 
                        },
                        new EntityField
                        {
                            FIELD_ID = "LINK_SUBJECT_ID",
                            DECIMAL_VALUE = related.ObjectId 
                        },
                        new EntityField
                        {
                            FIELD_ID = "LINK_SUBJECT_TYPE",
                            STRING_VALUE = related.ObjectName 
                        }
                    };
                // For tasks the text goes into BODY rather than TITLE, and the ID is stored as
                // TASK_ID with no link type.
                case Reference.ObjectType.Task:
                    return new List<EntityField>
                    {
                        new EntityField
                        {
                            FIELD_ID = "BODY",
                            STRING_VALUE = title  
                        },
                        new EntityField
                        {
                            FIELD_ID = "TASK_ID",
                            DECIMAL_VALUE = related.ObjectId 
                        }
                    };
                // Same shape as the task case, with the ID under EMAIL_ID.
                case Reference.ObjectType.Email:
                    return new List<EntityField>
                    {
                        new EntityField
                        {
                            FIELD_ID = "BODY",
                            STRING_VALUE = title  
                        },
                        new EntityField
                        {
                            FIELD_ID = "EMAIL_ID",
                            DECIMAL_VALUE = related.ObjectId 
                        }
                    };
                // Any other related type throws instead of returning an empty list.
                default:
                    throw new NotImplementedException();
            }

        }
    }
}
