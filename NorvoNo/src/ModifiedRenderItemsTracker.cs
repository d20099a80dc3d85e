/*
 * Collects the render items and stand-alone fields that a user changed on an edit form, then turns
 * them into a flat list of EditField values for saving. Changes come in through the two
 * AddModified overloads. When a layout has been supplied through SetEditLayout, a changed field is
 * filed under the render item that contains it, so its whole item is sent; otherwise the field is
 * kept on its own. GetModifiedAsEditFields picks a builder for each item by its LayoutRenderType.
 * It then adds the stand-alone fields whose FIELD_ID is not already in the list.
 * UserModificationsCount goes up with each recorded change.
 */
namespace NorvoNo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BL;

    public class ModifiedRenderItemsTracker
    {
        /// <summary>
        /// Keyed by RENDER_ITEM_ID, so recording the same item again replaces the earlier entry
        /// rather than adding a second one.
        /// </summary>
        private Dictionary<string, EntityRenderItem> modifiedRenderItems = new Dictionary<string, EntityRenderItem>();
        /// <summary>
        /// Keyed by FIELD_ID; holds only fields that were not matched to a render item of the
        /// current layout when they were added.
        /// </summary>
        private Dictionary<string, EntityField> modifiedFields = new Dictionary<string, EntityField>();
        /// <summary>
        /// Layout used by AddModified(EntityField) to find the render item that owns a field; stays
        /// null until SetEditLayout is called.
        /// </summary>
        private Edit edit;
        /// <summary>
        /// When true, IMAGE render items can be emitted by GetModifiedAsEditFields; when false they
        /// are always skipped.
        /// </summary>
        private bool isClone; 

        /// <summary>
        /// Counts calls that recorded a change, not distinct entries: adding the same render item
        /// three times leaves one dictionary entry but a count of 3. The public setter lets callers
        /// reset it without clearing the stored changes.
        /// </summary>
        public int UserModificationsCount
        {
            get;
            set;
        }

        /// <summary>
        /// Looks only at the counter, so it reports false after the counter is set to zero even if
        /// changes are still stored.
        /// </summary>
        public bool HasModifiedFields
        {
            get { return UserModificationsCount > 0; }
        }

        /// <summary>
        /// Overwrites any earlier entry for the same RENDER_ITEM_ID and adds one to the counter on
        /// every call, duplicates included.
        /// </summary>
        public void AddModified(EntityRenderItem entityRenderItem)
        {
            this.modifiedRenderItems[entityRenderItem.RENDER_ITEM_ID] = entityRenderItem;
            this.UserModificationsCount += 1;
        }

        /// <summary>
        /// A field already held on its own is ignored and not counted again. The early return
        /// checks only modifiedFields, so a field that was routed to a render item goes through the
        /// layout search again on each call and adds to the counter each time.
        /// </summary>
        public void AddModified(EntityField entityField)
        {
            if (this.modifiedFields.TryGetValue(entityField.FIELD_ID, out _))
            {
                return;
            }

            // Without a layout there is nothing to search, so the field falls through and is
            // stored on its own.
            if (this.edit is not null)
            {
                // Flattens the render items of all sections; a null SECTIONS or a null
                // RENDER_ITEMS list counts as empty, so missing parts of the layout do not throw.
                var fieldRenderItems = this.edit.SECTIONS?.SelectMany(x => x.RENDER_ITEMS ?? Enumerable.Empty<EntityRenderItem>())
                    ?? Enumerable.Empty<EntityRenderItem>();

                foreach (var fieldRenderItem in fieldRenderItems)
                {
                    // The first render item containing the field wins; the whole item is recorded
                    // and the field itself is not stored, so all of that item's fields are sent
                    // together.
                    if (fieldRenderItem.FindField(entityField.FIELD_ID) is not null)
                    {
                        this.AddModified(fieldRenderItem);
                        return;
                    }
                }
            }

            this.modifiedFields[entityField.FIELD_ID] = entityField;
            this.UserModificationsCount += 1;
        }

        /// <summary>
        /// Call this before adding fields, because fields added earlier have already been stored on
        /// their own. The clone flag is read only later, when the output list is built.
        /// </summary>
        public void SetEditLayout(Edit edit, bool isClone)
        {
            this.edit = edit;
            this.isClone = isClone;
        }

        /// <summary>
        /// Render items are converted first and the stand-alone fields after them, so a field that
        /// a render item already produced is not sent twice.
        /// </summary>
        public List<EditField> GetModifiedAsEditFields()
        {
            var result = new List<EditField>();

            foreach (var p in this.modifiedRenderItems)
            {
                // Enum.Parse matches the type name case-sensitively and throws if RENDER_ITEM_TYPE
                // is null or not a LayoutRenderType name. Types not listed below fall through the
                // switch and add nothing.
                switch ((LayoutRenderType)Enum.Parse(typeof(LayoutRenderType), p.Value.RENDER_ITEM_TYPE))
                {
                    case LayoutRenderType.ASSIGNMENT:
                        result.AddRange(this.CreateAssignmentEditField(p.Value));
                        break;
                    case LayoutRenderType.ADDRESS_FIELDS:
                        result.AddRange(this.CreateAddressEditField(p.Value));
                        break;
                    case LayoutRenderType.CHECKBOX:
                        result.Add(this.CreateCheckboxEditField(p.Value));
                        break;
                    case LayoutRenderType.CURRENCY:
                        result.Add(this.CreateCurrencyPriceEditField(p.Value));
                        break;
                    case LayoutRenderType.EMAIL_DOMAINS:
                        result.Add(this.CreateEmailDomainsEditField(p.Value));
                        break;
                    case LayoutRenderType.FULL_NAME:
                        result.AddRange(this.CreateFullNameEditField(p.Value));
                        break;
                    case LayoutRenderType.TEXT:
                    case LayoutRenderType.MULTILINE_TEXT:
                    case LayoutRenderType.EMAIL:
                    case LayoutRenderType.WEBSITE:
                    case LayoutRenderType.PHONE:
                    case LayoutRenderType.PERMANENT_DISPLAY_EMAIL:
                    case LayoutRenderType.NOTES:
                    case LayoutRenderType.REGULAR_EXPRESSION:
                    case LayoutRenderType.VIDEO:
                    case LayoutRenderType.AUDIO:
                    case LayoutRenderType.REDACTOR:
                    case LayoutRenderType.FROALA:
                        result.Add(this.CreateTextEditField(p.Value));
                        break;
                    case LayoutRenderType.DATE:
                        result.Add(this.CreateDateEditField(p.Value));
                        break;
                    case LayoutRenderType.DATE_TIME:
                        result.Add(this.CreateDateTimeEditField(p.Value));
                        break;
                    case LayoutRenderType.DATE_TO_REMEMBER:
                        result.Add(this.CreateDateToRememberEditField(p.Value));
                        break;
                    case LayoutRenderType.LOOKUP:
                    case LayoutRenderType.PIPELINE:
                    case LayoutRenderType.PIPELINE_STAGE_SET:
                        result.Add(this.CreateLookupEditField(p.Value));
                        break;
                    case LayoutRenderType.DROPDOWN:
                    case LayoutRenderType.DROPDOWN_CUSTOM:
                    case LayoutRenderType.RADIO:
                    case LayoutRenderType.SINGLE_TO_MULTISELECT:
                    case LayoutRenderType.SYSTEM_TYPE_DROPDOWN:
                        result.Add(this.CreateDropdownEditField(p.Value));
                        break;
                    case LayoutRenderType.MULTISELECT:
                        result.Add(this.CreateMultiselectEditField(p.Value));
                        break;
                    case LayoutRenderType.INTEGER:
                    case LayoutRenderType.PHONE_INT:
                    case LayoutRenderType.PERSON_NAME:
                        result.Add(this.CreateNumericEditField(p.Value));
                        break;
                    case LayoutRenderType.RATING_STARS:
                        result.Add(this.CreateRatingEditField(p.Value));
                        break;
                    case LayoutRenderType.SIMPLE_PERMISSION:
                        result.AddRange(this.CreateSimplePermissionEditField(p.Value));
                        break;
                    case LayoutRenderType.TAG:
                        result.Add(this.CreateTagEditField(p.Value));
                        break;
                    case LayoutRenderType.TASK_RELATED_TO:
                        result.AddRange(this.CreateTaskRelatedToEditField(p.Value));
                        break;
                    case LayoutRenderType.OPPORTUNITY_VALUE:
                        result.AddRange(this.CreateOpportunityValueEditField(p.Value));
                        break;
                    case LayoutRenderType.IMAGE:
                        // An image is sent only when cloning and its first field points to an
                        // existing record (RECORD_ID not 0). It goes out as a lookup so that the
                        // clone refers to the same image record.
                        if (this.isClone && this.IsOriginalImage(p.Value))
                        {
                            result.Add(this.CreateLookupEditField(p.Value));
                        }
                        break;
                    case LayoutRenderType.TICKET_CC_BCC:
                        result.Add(this.CreateTicketCcBccEditField(p.Value));
                        break;
                }
            }

            foreach (KeyValuePair<string, EntityField> item in this.modifiedFields)
            {
                // Compares against every FIELD_ID produced so far, including the fixed "DATES" id
                // of a dates-to-remember item.
                if (!result.Any(x => x.FIELD_ID == item.Key))
                {
                    result.Add(this.CreateNonRenderItemEditField(item.Value));
                }
            }

            return result;
        }

        /// <summary>
        /// Uses only the first field and reads RECORD_VALUE without a null check, so the item needs
        /// at least one field with a record value.
        /// </summary>
        private bool IsOriginalImage(EntityRenderItem entityRenderItem)
        {
            return entityRenderItem.FIELDS.First().RECORD_VALUE.RECORD_ID != 0;
        }

        /// <summary>
        /// A field type that parses as LOOKUP or LOOKUP_SMALL is sent as a record id plus record
        /// type. Any other type, including one that does not parse, has all of its plain values
        /// copied and lets the server use the ones that apply.
        /// </summary>
        private EditField CreateNonRenderItemEditField(EntityField entityField)
        {
            if (Enum.TryParse<FieldType>(entityField.FIELD_TYPE, out var type))
            {
                if (type == FieldType.LOOKUP_SMALL || type == FieldType.LOOKUP)
                {
                    return this.CreateLookupEditField(entityField);
                }
            }

            return new EditField
            {
                FIELD_ID = entityField.FIELD_ID,
                BOOLEAN_VALUE = entityField.BOOLEAN_VALUE,
                DATE_VALUE = entityField.DATE_VALUE,
                DECIMAL_VALUE = entityField.DECIMAL_VALUE,
                STRING_VALUE = entityField.STRING_VALUE,
                STRING_VALUES = entityField.STRING_VALUES
            };
        }

        /// <summary>
        /// Looks up four fixed field ids and sends each one found as its string value, in the order
        /// currency, amount, type, duration; a missing field is simply left out.
        /// </summary>
        private List<EditField> CreateOpportunityValueEditField(EntityRenderItem entityRenderItem)
        {
            var bidCurrencyField = entityRenderItem.FindField("BID_CURRENCY");
            var bidAmountField = entityRenderItem.FindField("BID_AMOUNT");
            var bidTypeField = entityRenderItem.FindField("BID_TYPE");
            var bidDurationField = entityRenderItem.FindField("BID_DURATION");

            var returnList = new List<EditField>();
            if (bidCurrencyField is not null)
            {
                returnList.Add(new EditField
                {
                    FIELD_ID = bidCurrencyField.FIELD_ID,
                    STRING_VALUE = bidCurrencyField.STRING_VALUE
                });
            }

            if (bidAmountField is not null)
            {
                returnList.Add(new EditField
                {
                    FIELD_ID = bidAmountField.FIELD_ID,
                    STRING_VALUE = bidAmountField.STRING_VALUE
                });
            }

            if (bidTypeField is not null)
            {
                returnList.Add(new EditField
                {
                    FIELD_ID = bidTypeField.FIELD_ID,
                    STRING_VALUE = bidTypeField.STRING_VALUE
                });
            }

            if (bidDurationField is not null)
            {
                returnList.Add(new EditField
                {
                    FIELD_ID = bidDurationField.FIELD_ID,
                    STRING_VALUE = bidDurationField.STRING_VALUE
                });
            }

            return returnList;
        }

        /// <summary>
        /// Opportunity and project are sent as lookups, with the record id as a decimal and the
        /// record type as a string. Stage and milestone are sent only as the record id in text
        /// form, so RECORD_ID 42 becomes "42". A null RECORD_VALUE leaves the value null.
        /// </summary>
        private List<EditField> CreateTaskRelatedToEditField(EntityRenderItem entityRenderItem)
        {
            var returnValues = new List<EditField>();
            var opportunityIdField = entityRenderItem.FindField("OPPORTUNITY_ID");
            var projectIdField = entityRenderItem.FindField("PROJECT_ID");
            var stageIdField = entityRenderItem.FindField("STAGE_ID");
            var milestoneIdField = entityRenderItem.FindField("MILESTONE_ID");

            if (opportunityIdField is not null)
            {
                returnValues.Add(new EditField
                {
                    FIELD_ID = opportunityIdField.FIELD_ID,
                    DECIMAL_VALUE = (decimal?)opportunityIdField.RECORD_VALUE?.RECORD_ID,
                    STRING_VALUE = opportunityIdField.RECORD_VALUE?.RECORD_TYPE
                });
            }

            if (projectIdField is not null)
            {
                returnValues.Add(new EditField
                {
                    FIELD_ID = projectIdField.FIELD_ID,
                    DECIMAL_VALUE = (decimal?)projectIdField.RECORD_VALUE?.RECORD_ID,
                    STRING_VALUE = projectIdField.RECORD_VALUE?.RECORD_TYPE
                });
            }

            if (stageIdField is not null)
            {
                returnValues.Add(new EditField
                {
                    FIELD_ID = stageIdField.FIELD_ID,
                    STRING_VALUE = stageIdField.RECORD_VALUE?.RECORD_ID.ToString()
                });
            }

            if (milestoneIdField is not null)
            {
                returnValues.Add(new EditField
                {
                    FIELD_ID = milestoneIdField.FIELD_ID,
                    STRING_VALUE = milestoneIdField.RECORD_VALUE?.RECORD_ID.ToString()
                });
            }

            return returnValues;
        }

        /// <summary>
        /// The user and team are sent as record id strings, owner visibility as a boolean and
        /// copy-to-team as its raw string. Each part is optional and is skipped if the render item
        /// lacks it.
        /// </summary>
        private List<EditField> CreateAssignmentEditField(EntityRenderItem entityrenderItem)
        {
            var returnList = new List<EditField>();

            var responsibleUserIdField = entityrenderItem.FindField("RESPONSIBLE_USER_ID");
            if (responsibleUserIdField is not null)
            {
                returnList.Add(new EditField
                            {
                                FIELD_ID = responsibleUserIdField.FIELD_ID,
                                STRING_VALUE = responsibleUserIdField.RECORD_VALUE?.RECORD_ID.ToString()
                            });
            }

            var assignedTeamIdField = entityrenderItem.FindField("ASSIGNED_TEAM_ID");
            if (assignedTeamIdField is not null)
            {
                returnList.Add(new EditField
                {
                    FIELD_ID = assignedTeamIdField.FIELD_ID,
                    STRING_VALUE = assignedTeamIdField.RECORD_VALUE?.RECORD_ID.ToString()
                });
            }

            var ownerVisibleField = entityrenderItem.FindField("OWNER_VISIBLE");
            if (ownerVisibleField is not null)
            {
                returnList.Add(new EditField
                {
                    FIELD_ID = ownerVisibleField.FIELD_ID,
                    BOOLEAN_VALUE = ownerVisibleField.BOOLEAN_VALUE
                });
            }

            var copyToTeamField = entityrenderItem.FindField("COPY_TO_TEAM");
            if (copyToTeamField is not null)
            {
                returnList.Add(new EditField
                {
                    FIELD_ID = copyToTeamField.FIELD_ID,
                    STRING_VALUE = copyToTeamField.STRING_VALUE
                });
            }

            return returnList;
        }

        /// <summary>
        /// Sends the first field's list of strings as is; any further fields of the item are
        /// ignored.
        /// </summary>
        private EditField CreateEmailDomainsEditField(EntityRenderItem renderItem)
        {
            var field = renderItem.FIELDS.First();
            return new EditField
            {
                FIELD_ID = field.FIELD_ID,
                STRING_VALUES = field.STRING_VALUES
            };
        }

        /// <summary>
        /// One EditField per field of the item, each carrying only its string value, so every
        /// address part is sent even if only one changed.
        /// </summary>
        private List<EditField> CreateAddressEditField(EntityRenderItem renderItem)
        {
            var returnList = new List<EditField>();
            foreach (var field in renderItem.FIELDS)
            {
                returnList.Add(new EditField
                {
                    FIELD_ID = field.FIELD_ID,
                    STRING_VALUE = field.STRING_VALUE
                });
            }

            return returnList;
        }

        /// <summary>
        /// Sends only the boolean value of the first field.
        /// </summary>
        private EditField CreateCheckboxEditField(EntityRenderItem entityRenderItem)
        {
            var field = entityRenderItem.FIELDS.First();
            return new EditField
            {
                FIELD_ID = field.FIELD_ID,
                BOOLEAN_VALUE = field.BOOLEAN_VALUE
            };
        }

        /// <summary>
        /// Takes the last field of the item rather than the first; fields before it are not sent.
        /// </summary>
        private EditField CreateCurrencyPriceEditField(EntityRenderItem entityRenderItem)
        {
            var field = entityRenderItem.FIELDS.Last();
            return new EditField
            {
                FIELD_ID = field.FIELD_ID,
                STRING_VALUE = field.STRING_VALUE
            };
        }

        /// <summary>
        /// Same per-field string mapping as the address builder: each part of the name becomes its
        /// own EditField.
        /// </summary>
        private List<EditField> CreateFullNameEditField(EntityRenderItem renderItem)
        {
            var returnList = new List<EditField>();
            foreach (var field in renderItem.FIELDS)
            {
                returnList.Add(new EditField
                {
                    FIELD_ID = field.FIELD_ID,
                    STRING_VALUE = field.STRING_VALUE
                });
            }

            return returnList;
        }

        /// <summary>
        /// Shared by all plain text-like render types; only the first field's string value is sent.
        /// </summary>
        private EditField CreateTextEditField(EntityRenderItem renderItem)
        {
            var field = renderItem.FIELDS.First();
            return new EditField
            {
                FIELD_ID = field.FIELD_ID,
                STRING_VALUE = field.STRING_VALUE
            };
        }

        /// <summary>
        /// Public, unlike the other item builders; sends the first field's date value.
        /// </summary>
        public EditField CreateDateEditField(EntityRenderItem renderItem)
        {
            var field = renderItem.FIELDS.First();
            return new EditField
            {
                FIELD_ID = field.FIELD_ID,
                DATE_VALUE = field.DATE_VALUE
            };
        }

        /// <summary>
        /// Produces the same shape as the date builder; the date value is passed through without
        /// change.
        /// </summary>
        private EditField CreateDateTimeEditField(EntityRenderItem renderItem)
        {
            var field = renderItem.FIELDS.First();
            return new EditField
            {
                FIELD_ID = field.FIELD_ID,
                DATE_VALUE = field.DATE_VALUE
            };
        }

        /// <summary>
        /// Gathers every field of the item into one EditField with the fixed id "DATES" instead of
        /// one EditField per field. The two yearly flags come from subvalues matched by name,
        /// ignoring case, and default to false when the subvalue or the list is missing.
        /// </summary>
        private EditField CreateDateToRememberEditField(EntityRenderItem renderItem)
        {
            List<DateToRemember> dates = new ();
            foreach (var field in renderItem.FIELDS)
            {
                dates.Add(new DateToRemember
                {
                    DATE_ID = field.RECORD_VALUE?.RECORD_ID,
                    OCCASION_DATE = field.DATE_VALUE,
                    OCCASION_NAME = field.STRING_VALUE,
                    REPEAT_YEARLY = field.SUBVALUES?.FirstOrDefault(x => string.Equals(x.SUBVALUE_NAME, "REPEAT_YEARLY", StringComparison.OrdinalIgnoreCase))?.BOOLEAN_VALUE ?? false,
                    CREATE_TASK_YEARLY = field.SUBVALUES?.FirstOrDefault(x => string.Equals(x.SUBVALUE_NAME, "CREATE_TASK_YEARLY", StringComparison.OrdinalIgnoreCase))?.BOOLEAN_VALUE ?? false
                });
            }

            return new EditField
            {
                FIELD_ID = "DATES",
                DATE_TO_REMEMBER_VALUES = dates
            };
        }

        /// <summary>
        /// Delegates to the field overload using the item's first field, which must exist.
        /// </summary>
        private EditField CreateLookupEditField(EntityRenderItem entityRenderItem)
        {
            var field = entityRenderItem.FIELDS.First();
            return this.CreateLookupEditField(field);
        }

        /// <summary>
        /// A null RECORD_VALUE gives null for both the id and the type, so the lookup is sent
        /// empty.
        /// </summary>
        private EditField CreateLookupEditField(EntityField field)
        {
            return new EditField
            {
                FIELD_ID = field.FIELD_ID,
                DECIMAL_VALUE = (decimal?)field.RECORD_VALUE?.RECORD_ID,
                STRING_VALUE = field.RECORD_VALUE?.RECORD_TYPE,
            };
        }

        /// <summary>
        /// ToFieldType maps the FIELD_TYPE string. A LOOKUP_SMALL dropdown is sent as a lookup id;
        /// any other dropdown sends its string with null turned into an empty string.
        /// </summary>
        private EditField CreateDropdownEditField(EntityRenderItem renderItem)
        {
            var field = renderItem.FIELDS.First();

            if (field.FIELD_TYPE.ToFieldType() == FieldType.LOOKUP_SMALL)
            {
                return CreateLookupFieldEditField(field.FIELD_ID, field.RECORD_VALUE?.RECORD_ID, field.RECORD_VALUE?.TEXT_RECORD_ID);
            }

            return new EditField
            {
                FIELD_ID = field.FIELD_ID,
                STRING_VALUE = field.STRING_VALUE ?? string.Empty
            };
        }

        /// <summary>
        /// A text record id takes precedence over the numeric one. With no text id, a recordId of
        /// 15 gives "15", and a null recordId gives an empty string, because ToString on an empty
        /// nullable returns "".
        /// </summary>
        public static EditField CreateLookupFieldEditField(string fieldId, long? recordId, string textRecordId = null)
        {
            if (textRecordId is not null)
            {
                // if text record id is not null use it and ignore record id
                return new EditField
                {
                    FIELD_ID = fieldId,
                    STRING_VALUE = textRecordId
                };
            }

            return new EditField
            {
                FIELD_ID = fieldId,
                STRING_VALUE = recordId.ToString()
            };
        }

        /// <summary>
        /// Null entries are replaced by empty strings, while a null list stays null instead of
        /// becoming an empty list.
        /// </summary>
        private EditField CreateMultiselectEditField(EntityRenderItem renderItem)
        {
            var field = renderItem.FIELDS.First();
            return new EditField
            {
                FIELD_ID = field.FIELD_ID,
                STRING_VALUES = field.STRING_VALUES?.Select(x => x ?? string.Empty).ToList()
            };
        }

        /// <summary>
        /// The number is passed on as the string the field already holds, with no parsing or
        /// formatting.
        /// </summary>
        private EditField CreateNumericEditField(EntityRenderItem renderItem)
        {
            var field = renderItem.FIELDS.First();
            return new EditField
            {
                FIELD_ID = field.FIELD_ID,
                STRING_VALUE = field.STRING_VALUE
            };
        }

        /// <summary>
        /// Each field is sent with both its string value and its record id as a decimal, so the
        /// receiving side can use either one.
        /// </summary>
        private List<EditField> CreateSimplePermissionEditField(EntityRenderItem renderItem)
        {
            var fields = new List<EditField>();
            foreach (var entityField in renderItem.FIELDS)
            {
                fields.Add(new EditField
                {
                    FIELD_ID = entityField.FIELD_ID,
                    STRING_VALUE = entityField.STRING_VALUE,
                    DECIMAL_VALUE = (decimal?)entityField.RECORD_VALUE?.RECORD_ID,
                });
            }

            return fields;
        }

        /// <summary>
        /// Sends a new list copied from the first field's strings.
        /// </summary>
        private EditField CreateTagEditField(EntityRenderItem renderItem)
        {
            var field = renderItem.FIELDS.First();
            return new EditField
            {
                FIELD_ID = field.FIELD_ID,
                STRING_VALUES = field.STRING_VALUES.ToList()
            };
        }

        /// <summary>
        /// Passes the first field's raw JSON through unchanged in JSON_VALUE.
        /// </summary>
        private EditField CreateTicketCcBccEditField(EntityRenderItem renderItem)
        {
            var field = renderItem.FIELDS.First();
            return new EditField
            {
                FIELD_ID = field.FIELD_ID,
                JSON_VALUE = field.JSON
            };
        }

        /// <summary>
        /// The rating travels as text: a decimal of 4 becomes "4", and a null rating stays null.
        /// The decimal is formatted with the current culture.
        /// </summary>
        private EditField CreateRatingEditField(EntityRenderItem renderItem)
        {
            var field = renderItem.FIELDS.First();
            return new EditField
            {
                FIELD_ID = field.FIELD_ID,
                STRING_VALUE = field.DECIMAL_VALUE?.ToString()
            };
        }
    }
}
