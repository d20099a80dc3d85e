/*
 * Reads typed field values by field id, finds a record's owner field and decides which menu
 * actions a DetailHeaderInfo allows. Field lookups return null for a null list or header.
 * GetOwnerField searches highlight render items before the header's own fields. The Can checks
 * require CAN_EDIT plus a matching entry in ACTION_MENU_ITEMS, and CanChangeOwner also needs an
 * owner field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoNo;
using NorvoNo.BL;
using NorvoNo.BL;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;

namespace NorvoNo
{
    public static class ModelObjectExtensions
    {
        /// <summary>
        /// A null entity yields null, not an empty list.
        /// </summary>
        public static List<TEntity> ToListIfNotNull<TEntity>(this TEntity entity) where TEntity : class, IBusinessEntity
        {
            if (entity != null)
            {
                return new List<TEntity>
                {
                    entity
                };
            }

            return null;
        }

        /// <summary>
        /// These typed getters return null both when the field is missing and when its value is
        /// null.
        /// </summary>
        public static string GetFieldStringValue(this List<EntityField> entityFields, string fieldId)
        {
            return entityFields.GetField(fieldId)?.STRING_VALUE;
        }

        public static DateTime? GetFieldDateValue(this List<EntityField> entityFields, string fieldId)
        {
            return entityFields.GetField(fieldId)?.DATE_VALUE;
        }

        public static decimal? GetFieldDecimalValue(this List<EntityField> entityFields, string fieldId)
        {
            return entityFields.GetField(fieldId)?.DECIMAL_VALUE;
        }

        public static EntityField GetField(this List<EntityField> entityFields, string fieldId)
        {
            // Matching ignores case, and on duplicate ids the first field wins.
            return entityFields?.FirstOrDefault(x => x.FIELD_ID.Equals(fieldId, StringComparison.OrdinalIgnoreCase));
        }

        public static bool HasOwnerField(this DetailHeaderInfo detailHeaderInfo)
        {
            return detailHeaderInfo.GetOwnerField() != null;
        }

        public static EntityField GetOwnerField(this DetailHeaderInfo detailHeaderInfo)
        {
            // Highlight fields take precedence, with the header's FIELDS list as fallback. Unlike
            // GetField, both lookups here compare ids case-sensitively.
            return detailHeaderInfo.GetHighlightField("OWNER_USER_ID") ??
                detailHeaderInfo?.FIELDS?.FirstOrDefault(x => string.Equals(x.FIELD_ID, "OWNER_USER_ID"));
        }

        public static EntityField GetHighlightField(this DetailHeaderInfo detailHeaderInfo, string fieldId)
        {
            // Render items with a null FIELDS list are filtered out before flattening, so
            // SelectMany never receives null.
            return detailHeaderInfo?.HIGHLIGHT_RENDER_ITEMS?
                .Where(x => x.FIELDS != null)?
                .SelectMany(x => x.FIELDS)?
                .FirstOrDefault(x => string.Equals(x.FIELD_ID, fieldId));
        }

        public static bool HasOwnerMenuAction(this DetailHeaderInfo detailHeaderInfo)
        {
            // A null ACTION_MENU_ITEMS gives false. The header itself is dereferenced without a
            // check, so callers such as CanChangeOwner test it for null first.
            return detailHeaderInfo.ACTION_MENU_ITEMS?.FirstOrDefault(x => x.ActionType == AlrivanAction.ChangeRecordOwner) != null;
        }

        public static bool HasMergeDocumentMenuAction(this DetailHeaderInfo detailHeaderInfo)
        {
            return detailHeaderInfo.ACTION_MENU_ITEMS?.FirstOrDefault(x => x.ActionType == AlrivanAction.GenerateMergeDocument) != null;
        }

        public static bool HasCloneMenuAction(this DetailHeaderInfo detailHeaderInfo)
        {
            return detailHeaderInfo.ACTION_MENU_ITEMS?.FirstOrDefault(x => x.ActionType == AlrivanAction.Clone) != null;
        }

        public static bool CanChangeOwner(this DetailHeaderInfo detailHeaderInfo)
        {
            // The null test must come first: && short-circuits, so HasOwnerMenuAction never sees a
            // null header.
            return detailHeaderInfo != null && detailHeaderInfo.CAN_EDIT && detailHeaderInfo.HasOwnerMenuAction() && detailHeaderInfo.HasOwnerField();
        }

        public static bool CanMoveTicketToSpamQueue(this DetailHeaderInfo detailHeaderInfo)
        {
            if (detailHeaderInfo == null)
                return false;

            if (detailHeaderInfo.CAN_EDIT)
            {
                var actionItem = detailHeaderInfo.ACTION_MENU_ITEMS?
                    .FirstOrDefault(x => x.ActionType == AlrivanAction.MoveTicketToSpam);

                return actionItem != null;
            }

            return false;
        }

        public static bool CanAddTask(this DetailHeaderInfo detailHeaderInfo)
        {
            if (detailHeaderInfo == null)
                return false;

            if (detailHeaderInfo.CAN_EDIT)
            {
                var actionItem = detailHeaderInfo.ACTION_MENU_ITEMS?
                    .FirstOrDefault(x => x.ActionType == AlrivanAction.AddTask);

                return actionItem != null;
            }

            return false;
        }

        /// <summary>
        /// The label comes from the matching menu item even when CAN_EDIT is false, so a label can
        /// be returned alongside false.
        /// </summary>
        public static bool CanPerformAlrivanActionType(this DetailHeaderInfo detailHeaderInfo, AlrivanAction actionType, out string localizedLabel)
        {
            localizedLabel = null;

            if (detailHeaderInfo == null)
                return false;

            var actionItem = detailHeaderInfo.ACTION_MENU_ITEMS?.FirstOrDefault(x => x.ActionType == actionType);

            localizedLabel = actionItem?.ACTION_LABEL;

            return detailHeaderInfo.CAN_EDIT && actionItem != null;
        }
    }
}
