/*
 * Builds the Xamarin.Forms editor for one field in a bulk edit, picked by the field's type, and
 * keeps that field's pending change serialized in entityField.JSON. Each editor deserializes the
 * change object already in JSON, or seeds a new BulkEditFieldUpdateValue from the field's current
 * value when JSON is null. It then wires its controls so every user change mutates that object and
 * writes it back to JSON. That string is the only state carried between calls, so building the
 * editor again for the same EntityField restores the earlier choices. CreateView is the public
 * entry point; lookups dispatch further on FIELD_ID and the constructor's FullObjectType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpForMarkup;
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace NorvoNo
{
    public class BulkEditInfoProcessor
    {
        /// <summary>
        /// Object type that lookups are resolved against. Only CreateLookupFieldTypeView reads it,
        /// to separate fields that share a FIELD_ID, such as CATEGORY_ID, whose reference list
        /// depends on whether the type is a task, opportunity or project.
        /// </summary>
        private FullObjectType fullObjectType;
        public BulkEditInfoProcessor(FullObjectType fullObjectType)
        {
            this.fullObjectType = fullObjectType;
        }

        /// <summary>
        /// Returns the editor for entityField's type, or null when the type has no editor here.
        /// Several types share a builder: the seven text-like types all get the three-mode text
        /// editor. STANDARD_LOOKUP goes through a second dispatch on FIELD_ID before it may reach
        /// the same entity lookup that STANDARD_ENTITY_LOOKUP uses directly.
        /// </summary>
        public View CreateView(EntityField entityField)
        {
            // A null field or a null FIELD_TYPE becomes default(FieldType), so such input returns
            // null unless that default value is one of the cases below.
            var fieldType = entityField?.FIELD_TYPE?.ToFieldType() ?? default(FieldType);
            switch (fieldType)
            {
                case FieldType.TEXT:
                case FieldType.NUMBER:
                case FieldType.YES_NO:
                case FieldType.LOOKUP:
                case FieldType.EMAIL:
                case FieldType.PHONE:
                case FieldType.URL:
                    // YES_NO and LOOKUP are edited here as free text, unlike BIT and
                    // STANDARD_LOOKUP, which get selection editors.
                    return CreateTextFieldTypeView(entityField, fieldType);
                case FieldType.DROPDOWN:
                    return CreateDropdownFieldTypeView(entityField);
                case FieldType.STANDARD_LOOKUP:
                    return CreateLookupFieldTypeView(entityField);
                case FieldType.MULTISELECT:
                    return CreateMultiselectFieldTypeView(entityField);
                case FieldType.STANDARD_ENTITY_LOOKUP:
                    return CreateEntityLookupFieldTypeView(entityField);
                case FieldType.DATE:
                    return CreateDateFieldTypeView(entityField);
                case FieldType.DATETIME:
                    return CreateDateTimeTypeView(entityField);
                case FieldType.MULTILINE_TEXT:
                    return CreateMultilineTextTypeView(entityField);
                case FieldType.BIT:
                    return CreateBitFieldTypeView(entityField);
            }

            // Types without a case fall through to null, so callers must allow for a missing view.
            return null;
        }

        /// <summary>
        /// Themed line laid between the rows of the text and multiline editors. The 10-unit left
        /// margin indents it, and its height equals the absolute-height separator rows of those
        /// grids.
        /// </summary>
        private BoxView CreateSeparator()
        {
            return new BoxView()
                       {
                           Color = PresentationTheme.CustomAppTheme.SeparatorLineColor,
                           HeightRequest = FormThemes.SeparatorHeight,
                           VerticalOptions = LayoutOptions.Start,
                           Margin = new Thickness(10, 0, 0, 0),
                           HorizontalOptions = LayoutOptions.FillAndExpand
                       };

        }

        /// <summary>
        /// Editor offering three modes for a text-like field: set a new value, find and replace, or
        /// remove whitespace. Each radio button's flag and each entry's text live in the
        /// BulkEditFieldUpdateValue captured by the handlers, so the grid and the JSON stay in step
        /// without any other state.
        /// </summary>
        private View CreateTextFieldTypeView(EntityField entityField, FieldType fieldType)
        {
            // Only NUMBER and PHONE get the numeric keyboard, applied to all three entries; the
            // text itself is not checked here.
            var isInputNumeric = fieldType == FieldType.NUMBER || fieldType == FieldType.PHONE;
            
            // A fresh change starts with CHANGE_IS_ENABLED true and empty EditField objects, so
            // the first mode is selected and the entries can read STRING_VALUE without null
            // checks. An existing JSON string is taken as it is, including which mode was active.
            var bulkEditFieldChangeValue =
                entityField.JSON == null ?
                    new BulkEditFieldUpdateValue()
                        {
                            FIELD_ID = entityField.FIELD_ID,
                            FIELD_TYPE = entityField.FIELD_TYPE,
                            CHANGE_IS_ENABLED = true,
                            NEW_VALUE = new EditField(),
                            FIND_THIS_VALUE = new EditField(),
                            REPLACE_THIS_VALUE = new EditField()
                        } :
                    JsonConvert.DeserializeObject<BulkEditFieldUpdateValue>(entityField.JSON);
            // Six rows by three columns. Row 0 is the set-value mode, rows 2 and 3 hold the find
            // and replace entries, row 5 holds the whitespace option, and rows 1 and 4 hold
            // separators sized exactly to the separator height. Column 0 holds the radio buttons,
            // column 1 the labels and column 2 the entries, which take the remaining width.
            var grid = new Grid()
                       {
                            RowDefinitions = new Dictionary<int, GridLength>()
                            {
                                {0, GridLength.Auto},
                                {1, new GridLength(FormThemes.SeparatorHeight, GridUnitType.Absolute)},
                                {2, GridLength.Auto},
                                {3, GridLength.Auto},
                                {4, new GridLength(FormThemes.SeparatorHeight, GridUnitType.Absolute)},
                                {5, GridLength.Auto}
                            }.ToRowDefinitions(),
                            ColumnDefinitions = new Dictionary<int, GridLength>()
                            {
                                {0, GridLength.Auto},
                                {1, GridLength.Auto},
                                {2, GridLength.Star}
                            }.ToColumnDefinitions(),
                            Children =
                                {
                                    new RadioButton()
                                        {
                                            BackgroundColor = Color.Transparent
                                        }.Assign(out var firstRadioButton).RowCol(0,0),
                                    new Label()
                                        {
                                            VerticalOptions = LayoutOptions.Center,
                                            HorizontalOptions = LayoutOptions.End,
                                            Text = LocalizationExtensions.ToLocalized(ResourceName.Label_Title),
                                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                                        }.RowCol(0,1),
                                    new Entry()
                                        {
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            Placeholder = LocalizationExtensions.ToLocalized(ResourceName.BulkEdit_ValuePlaceholder),
                                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                            Text = bulkEditFieldChangeValue.NEW_VALUE.STRING_VALUE,
                                            Keyboard = isInputNumeric ? Keyboard.Numeric : Keyboard.Default
                                        }.Assign(out var changeToValueEntry).RowCol(0,2),
                                    CreateSeparator().RowCol(1,0,1,3),
                                    new RadioButton()
                                        {
                                            BackgroundColor = Color.Transparent
                                        }.Assign(out var secondRadioButton).RowCol(2,0,2,1),
                                    new Label()
                                        {
                                            VerticalOptions = LayoutOptions.Center,
                                            HorizontalOptions = LayoutOptions.End,
                                            Text = LocalizationExtensions.ToLocalized(ResourceName.BulkEdit_FindThisValue),
                                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                                        }.RowCol(2,1),
                                    new Entry()
                                        {
                                            Placeholder = LocalizationExtensions.ToLocalized(ResourceName.BulkEdit_FindValuePlaceholder),
                                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                            Text = bulkEditFieldChangeValue.FIND_THIS_VALUE.STRING_VALUE,
                                            Keyboard = isInputNumeric ? Keyboard.Numeric : Keyboard.Default
                                        }.Assign(out var findValueEntry).RowCol(2,2),
                                    new Label()
                                        {
                                            VerticalOptions = LayoutOptions.Center,
                                            HorizontalTextAlignment = TextAlignment.End,
                                            Text = LocalizationExtensions.ToLocalized(ResourceName.BulkEdit_AndReplaceWithThis),
                                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                                        }.RowCol(3,1),
                                    new Entry()
                                        {
                                            Placeholder = LocalizationExtensions.ToLocalized(ResourceName.BulkEdit_ValuePlaceholder),
                                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                            Text = bulkEditFieldChangeValue.REPLACE_THIS_VALUE.STRING_VALUE,
                                            Keyboard = isInputNumeric ? Keyboard.Numeric : Keyboard.Default
                                        }.Assign(out var replaceValueEntry).RowCol(3,2),
                                    CreateSeparator().RowCol(4,0,1,3),
                                    new RadioButton()
                                        {
                                            BackgroundColor = Color.Transparent
                                        }.Assign(out var thirdRadioButton).RowCol(5,0),
                                    new Label()
                                        {
                                            VerticalOptions = LayoutOptions.Center,
                                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                                            Text = LocalizationExtensions.ToLocalized(ResourceName.BulkEdit_RemoveWhitespace)
                                        }.RowCol(5,1,1,2)
                                }
                       };

            // The three radio buttons share this grid as their parent, so Xamarin.Forms groups
            // them: checking one unchecks the others. Each button's handler also records its flag
            // turning false, which keeps a single mode enabled in the JSON.
            firstRadioButton.CheckedChanged += (s, e) =>
                {
                    bulkEditFieldChangeValue.CHANGE_IS_ENABLED = e.Value;
                    UpdateEntityFieldJson();
                };
            changeToValueEntry.TextChanged += (s, e) =>
                {
                    bulkEditFieldChangeValue.NEW_VALUE.STRING_VALUE = e.NewTextValue;
                    UpdateEntityFieldJson();
                };
            // This is set after the handler is attached, so when the flag is true CheckedChanged
            // fires at once and writes JSON. For a new field, that fills entityField.JSON as soon
            // as the view is built. The entries' Text was assigned in the initializer, before any
            // TextChanged handler existed, so those assignments write nothing.
            firstRadioButton.IsChecked = bulkEditFieldChangeValue.CHANGE_IS_ENABLED;

            secondRadioButton.CheckedChanged += (s, e) =>
                {
                    bulkEditFieldChangeValue.REPLACE_IS_ENABLED = e.Value;
                    UpdateEntityFieldJson();
                };
            findValueEntry.TextChanged += (s, e) =>
                {
                    bulkEditFieldChangeValue.FIND_THIS_VALUE.STRING_VALUE = e.NewTextValue;
                    UpdateEntityFieldJson();
                };
            // Order matters when restoring. A stored REPLACE_IS_ENABLED of true checks the second
            // button and, through the grouping, unchecks the first. If the stored JSON had more
            // than one flag set, whichever is applied last wins.
            secondRadioButton.IsChecked = bulkEditFieldChangeValue.REPLACE_IS_ENABLED;

            replaceValueEntry.TextChanged += (s, e) =>
            {
                bulkEditFieldChangeValue.REPLACE_THIS_VALUE.STRING_VALUE = e.NewTextValue;
                UpdateEntityFieldJson();
            };

            thirdRadioButton.CheckedChanged += (s, e) =>
            {
                bulkEditFieldChangeValue.REMOVE_WHITESPACE_IS_ENABLED = e.Value;
                UpdateEntityFieldJson();
            };
            // A stored false fires nothing here, because the button already starts unchecked.
            thirdRadioButton.IsChecked = bulkEditFieldChangeValue.REMOVE_WHITESPACE_IS_ENABLED;

            // Local function shared by all six handlers. The lambdas above can call it although it
            // is declared later, because C# local functions are in scope across the whole method
            // body.
            void UpdateEntityFieldJson() => entityField.JSON = JsonConvert.SerializeObject(bulkEditFieldChangeValue);

            return grid;
        }

        /// <summary>
        /// Single-choice editor over the field definition's dropdown options, storing the picked
        /// option's value in NEW_VALUE.STRING_VALUE. A new change is seeded with the field's
        /// current option value, and each pick rewrites the JSON.
        /// </summary>
        private View CreateDropdownFieldTypeView(EntityField entityField)
        {
            var bulkEditFieldChangeValue = entityField.JSON == null ?
                new BulkEditFieldUpdateValue()
                {
                    FIELD_ID = entityField.FIELD_ID,
                    FIELD_TYPE = entityField.FIELD_TYPE,
                    NEW_VALUE = new EditField()
                    {
                        STRING_VALUE = entityField.DROPDOWN_OPTION_VALUE?.OPTION_VALUE
                    }
                } :
                JsonConvert.DeserializeObject<BulkEditFieldUpdateValue>(entityField.JSON);

            // Each option is wrapped as the key and shown by its display text, falling back to the
            // raw value. For example, OPTION_VALUE "A" with no OPTION_DISPLAY is listed as "A".
            // Missing DROPDOWN_OPTIONS gives an empty list.
            var list = entityField.FIELD_DEFINITION.DROPDOWN_OPTIONS?.Select(x => new KeyValuePair<FieldDropdownOptionWrapper, string>(
                new FieldDropdownOptionWrapper
                {
                    Option = x.OPTION_VALUE
                }, x.OPTION_DISPLAY ?? x.OPTION_VALUE)).ToList() ?? new List<KeyValuePair<FieldDropdownOptionWrapper, string>>();

            // Adds a blank first entry with an unset wrapper so the user can pick no value, unless
            // some option already displays as an empty string. An option with a null display and
            // an empty value also counts, since the display falls back to the value.
            if (!list.Any(x => x.Value == String.Empty))
                list.Insert(0, new KeyValuePair<FieldDropdownOptionWrapper, string>(new FieldDropdownOptionWrapper(), String.Empty));

            // The starting selection comes from the field's own DROPDOWN_OPTION_VALUE rather than
            // from NEW_VALUE in the stored JSON, so a rebuilt editor shows the field's value while
            // the JSON holds the last pick.
            var view = SelectionInputEditRenderItemView<FieldDropdownOptionWrapper, string>.Create<FieldDropdownOptionWrapper, string>(
               LocalizationExtensions.ToLocalized(ResourceName.Label_Title),
               new FieldDropdownOptionWrapper
               {
                   Option = entityField.DROPDOWN_OPTION_VALUE?.OPTION_VALUE
               },
               list,
               (option) =>
               {
                    bulkEditFieldChangeValue.NEW_VALUE.STRING_VALUE = option.Option;
                    entityField.JSON = JsonConvert.SerializeObject(bulkEditFieldChangeValue);
               });

            // Drops the padding of the view's inner grid, as every selection-based builder here
            // does; a view whose Content is not a Grid keeps its padding.
            if (view.Content is Grid grid)
                grid.Padding = 0;
            return view;
        }

        /// <summary>
        /// Picks the lookup editor for a STANDARD_LOOKUP field. Checks run top to bottom and the
        /// first match wins. Known reference fields are matched by FIELD_ID, some scoped by object
        /// type. Then the default record type selects the user picker or the general entity lookup,
        /// and an ErrorView is returned when nothing applies.
        /// </summary>
        private View CreateLookupFieldTypeView(EntityField entityField)
        {
            // Null when the field definition has no default record value or no record type, which
            // rules out the last two branches below.
            var baseType = entityField.FIELD_DEFINITION.DEFAULT_RECORD_VALUE?.RECORD_TYPE?.ToFullObjectType();

            // Lead status and lead source match case-insensitively on any object type and store
            // numeric ids.
            if (string.Equals(entityField.FIELD_ID, "LEAD_STATUS_ID", StringComparison.OrdinalIgnoreCase))
                return CreateReferenceLookupInputView<LeadStatus>(entityField);

            if (string.Equals(entityField.FIELD_ID, "LEAD_SOURCE_ID", StringComparison.OrdinalIgnoreCase))
                return CreateReferenceLookupInputView<LeadSource>(entityField);

            // CATEGORY_ID selects a different reference list per object type; on any other type it
            // falls through to the record-type checks below.
            if (fullObjectType.ObjectType == Reference.ObjectType.Task &&
                string.Equals(entityField.FIELD_ID, "CATEGORY_ID", StringComparison.OrdinalIgnoreCase))
                return CreateReferenceLookupInputView<TaskCategory>(entityField);

            if (fullObjectType.ObjectType == Reference.ObjectType.Opportunity &&
                string.Equals(entityField.FIELD_ID, "CATEGORY_ID", StringComparison.OrdinalIgnoreCase))
                return CreateReferenceLookupInputView<OpportunityCategory>(entityField);

            if (fullObjectType.ObjectType == Reference.ObjectType.Project &&
                string.Equals(entityField.FIELD_ID, "CATEGORY_ID", StringComparison.OrdinalIgnoreCase))
                return CreateReferenceLookupInputView<ProjectCategory>(entityField);

            // Ticket is recognised by ObjectName, not ObjectType, compared without case. Ticket
            // types, countries and currencies are keyed by text ids rather than numbers.
            if (string.Equals(fullObjectType.ObjectName, "Ticket", StringComparison.OrdinalIgnoreCase) &&
                string.Equals(entityField.FIELD_ID, "TICKET_TYPE", StringComparison.OrdinalIgnoreCase))
                return CreateTextIdReferenceLookupInputView<TicketType>(entityField);

            // These FIELD_ID comparisons are ordinal and case-sensitive, unlike the ones above. So
            // "address_mail_country" would not match here and would fall through to the
            // record-type checks.
            if (string.Equals(entityField.FIELD_ID, "ADDRESS_MAIL_COUNTRY") ||
                string.Equals(entityField.FIELD_ID, "ADDRESS_OTHER_COUNTRY") ||
                string.Equals(entityField.FIELD_ID, "ADDRESS_BILLING_COUNTRY") ||
                string.Equals(entityField.FIELD_ID, "ADDRESS_SHIP_COUNTRY"))
                return CreateTextIdReferenceLookupInputView<Country>(entityField);
            
            if (string.Equals(entityField.FIELD_ID, "BID_CURRENCY") ||
                string.Equals(entityField.FIELD_ID, "CURRENCY_CODE"))
                return CreateTextIdReferenceLookupInputView<Currency>(entityField);

            // User lookups get a filtered picker of users instead of the general entity search.
            if (baseType?.ObjectType == Reference.ObjectType.User)
                return CreateUserDropdownInputView(entityField);

            // Any other known record type gets the general entity lookup; NotAvailable and a
            // missing type fall through to the error view.
            if (baseType != null && baseType.ObjectType != Reference.ObjectType.NotAvailable)
                return CreateEntityLookupFieldTypeView(entityField);

            // Returned in place of an editor, so the caller gets a view naming the FIELD_TYPE
            // rather than null.
            return new ErrorView
            {
                Error = $"Error rendering {entityField.FIELD_TYPE}"
            };            
        }

        /// <summary>
        /// Searchable lookup of a record of the field's default record type. It stores the picked
        /// record's ID in NEW_VALUE.DECIMAL_VALUE and its title in entityField.STRING_VALUE for
        /// display.
        /// </summary>
        private View CreateEntityLookupFieldTypeView(EntityField entityField)
        {
            var bulkEditFieldChangeValue = entityField.JSON == null ?
                new BulkEditFieldUpdateValue()
                {
                    FIELD_ID = entityField.FIELD_ID,
                    FIELD_TYPE = entityField.FIELD_TYPE,
                    NEW_VALUE = new EditField()
                    {
                        DECIMAL_VALUE = entityField.RECORD_VALUE?.RECORD_ID
                    }
                } :
                JsonConvert.DeserializeObject<BulkEditFieldUpdateValue>(entityField.JSON);

            // Declared before the call so the callback passed to Create can capture it and update
            // the shown value once a record is picked.
            LookupRelationshipEditRenderItemView renderItemView = null;
            // The STANDARD_LOOKUP route reaches this only after baseType showed that
            // DEFAULT_RECORD_VALUE and RECORD_TYPE are non-null.
            var renderType = entityField.FIELD_DEFINITION.DEFAULT_RECORD_VALUE.RECORD_TYPE.ToFullObjectType();
            renderItemView = LookupRelationshipEditRenderItemView.Create(
                    LocalizationExtensions.ToLocalized(ResourceName.Label_Title),
                    entityField.STRING_VALUE,
                    renderType,
                    (value) =>
                    {
                        // A null pick clears both the displayed title and the stored ID.
                        if (value == null)
                        {
                            entityField.STRING_VALUE = null;
                            bulkEditFieldChangeValue.NEW_VALUE.DECIMAL_VALUE = default(decimal?);
                        }
                        else
                        {
                            // A record without a title is shown as "?" while its ID is still
                            // stored.
                            entityField.STRING_VALUE = value.TITLE?.STRING_VALUE ?? "?";
                            bulkEditFieldChangeValue.NEW_VALUE.DECIMAL_VALUE = value.ID;
                        }

                        entityField.JSON = JsonConvert.SerializeObject(bulkEditFieldChangeValue);
                        // Refreshes the displayed text from entityField.STRING_VALUE, which now
                        // holds the new title or null.
                        renderItemView.Value = entityField.STRING_VALUE;
                    });
            renderItemView.WildcardOption = NorvoNo.Screens.WildcardOption.None;
            if (renderItemView.Content is Grid grid)
                grid.Padding = 0;
            return renderItemView;
        }

        /// <summary>
        /// Picker over a reference list of T keyed by numeric id. It stores the id in
        /// NEW_VALUE.DECIMAL_VALUE and the item's ToString() text in entityField.STRING_VALUE. It
        /// is used for lead statuses and sources and for task, opportunity and project categories.
        /// </summary>
        private View CreateReferenceLookupInputView<T>(EntityField entityField)
            where T : class, IEntityId, new()
        {
            var bulkEditFieldChangeValue = entityField.JSON == null ?
                new BulkEditFieldUpdateValue()
                {
                    FIELD_ID = entityField.FIELD_ID,
                    FIELD_TYPE = entityField.FIELD_TYPE,
                    NEW_VALUE = new EditField()
                    {
                        DECIMAL_VALUE = entityField.RECORD_VALUE?.RECORD_ID
                    }
                } :
                JsonConvert.DeserializeObject<BulkEditFieldUpdateValue>(entityField.JSON);

            // The stored decimal is narrowed to long? for the key, so an id stored as 42.0 selects
            // item 42, and a null DECIMAL_VALUE starts with nothing selected.
            var refLookup = SelectionInputEditRenderItemView<long?, T>.CreateDataRing<T>(
                LocalizationExtensions.ToLocalized(ResourceName.Label_Title),
                (long?)bulkEditFieldChangeValue.NEW_VALUE.DECIMAL_VALUE,
                (items, x) =>
                {
                    if (x.HasValue)
                    {
                        // items is indexed by the picked id, and that item's ToString() becomes
                        // the field's display text.
                        entityField.STRING_VALUE = items[x.Value].ToString();
                        bulkEditFieldChangeValue.NEW_VALUE.DECIMAL_VALUE = x.Value;
                    }                        
                    else
                    {
                        entityField.STRING_VALUE = null;
                        bulkEditFieldChangeValue.NEW_VALUE.DECIMAL_VALUE = default(decimal?);
                    }

                    entityField.JSON = JsonConvert.SerializeObject(bulkEditFieldChangeValue);
                });
            // The display text is set after creation from entityField.STRING_VALUE, which the
            // callback rewrites on each pick.
            refLookup.Value = entityField.STRING_VALUE;
            if (refLookup.Content is Grid grid)
                grid.Padding = 0;
            return refLookup;
        }
        
        /// <summary>
        /// Same as the numeric picker but keyed by the reference's text id. The id is kept in
        /// NEW_VALUE.STRING_VALUE and seeded from RECORD_VALUE.TEXT_RECORD_ID; this picker is used
        /// for ticket types, countries and currencies.
        /// </summary>
        private View CreateTextIdReferenceLookupInputView<T>(EntityField entityField)
            where T : class, IEntityId, new()
        {
            var bulkEditFieldChangeValue = entityField.JSON == null ?
                new BulkEditFieldUpdateValue()
                {
                    FIELD_ID = entityField.FIELD_ID,
                    FIELD_TYPE = entityField.FIELD_TYPE,
                    NEW_VALUE = new EditField()
                    {
                        STRING_VALUE = entityField.RECORD_VALUE?.TEXT_RECORD_ID
                    },
                } :
                JsonConvert.DeserializeObject<BulkEditFieldUpdateValue>(entityField.JSON);

            var refLookup = SelectionInputEditRenderItemView<string, T>.CreateDataRing<string, T>(
                LocalizationExtensions.ToLocalized(ResourceName.Label_Title),
                bulkEditFieldChangeValue.NEW_VALUE.STRING_VALUE,
                (items, x) =>
                {
                    // A null key clears both the display text and the stored id; any other key is
                    // looked up in items to get its display text.
                    if (x != null)
                    {
                        entityField.STRING_VALUE = items[x].ToString();
                        bulkEditFieldChangeValue.NEW_VALUE.STRING_VALUE = x;
                    }                        
                    else
                    {
                        entityField.STRING_VALUE = null;
                        bulkEditFieldChangeValue.NEW_VALUE.STRING_VALUE = null;
                    }
                    
                    entityField.JSON = JsonConvert.SerializeObject(bulkEditFieldChangeValue);
                });
            refLookup.Value = entityField.STRING_VALUE;
            if (refLookup.Content is Grid grid)
                grid.Padding = 0;
            return refLookup;
        }

        /// <summary>
        /// User picker keyed by numeric user id, showing each user's NAME. The extra predicate
        /// passed to CreateDataRing limits the choices to users that are ACTIVE and are not queue
        /// users.
        /// </summary>
        private View CreateUserDropdownInputView(EntityField entityField)
        {
            var bulkEditFieldChangeValue = entityField.JSON == null ?
                new BulkEditFieldUpdateValue()
                {
                    FIELD_ID = entityField.FIELD_ID,
                    FIELD_TYPE = entityField.FIELD_TYPE,
                    NEW_VALUE = new EditField()
                    {
                        DECIMAL_VALUE = entityField.RECORD_VALUE?.RECORD_ID
                    }
                } :
                JsonConvert.DeserializeObject<BulkEditFieldUpdateValue>(entityField.JSON);

            // As in the generic reference picker, the decimal id is narrowed to long? to select
            // the starting user.
            var refLookup = SelectionInputEditRenderItemView<long?, UserLite>.CreateDataRing<UserLite>(
                LocalizationExtensions.ToLocalized(ResourceName.Label_Title),
                (long?)bulkEditFieldChangeValue.NEW_VALUE.DECIMAL_VALUE,
                (items, x) =>
                {
                    if (x.HasValue)
                    {
                        entityField.STRING_VALUE = items[x.Value].NAME;
                        bulkEditFieldChangeValue.NEW_VALUE.DECIMAL_VALUE = x.Value;
                    }
                    else
                    {
                        entityField.STRING_VALUE = null;
                        bulkEditFieldChangeValue.NEW_VALUE.DECIMAL_VALUE = default(decimal?);
                    }

                    entityField.JSON = JsonConvert.SerializeObject(bulkEditFieldChangeValue);
                
                }, (x) => x.Value.ACTIVE && !x.Value.IS_QUEUE_USER);
            refLookup.Value = entityField.STRING_VALUE;
            if (refLookup.Content is Grid grid)
                grid.Padding = 0;
            return refLookup;
        }

        /// <summary>
        /// Multi-choice editor over the dropdown options. It stores the chosen option values as a
        /// list in NEW_VALUE.STRING_VALUES, and a new change is seeded with the field's current
        /// STRING_VALUES.
        /// </summary>
        private View CreateMultiselectFieldTypeView(EntityField entityField)
        {
            var bulkEditFieldChangeValue = entityField.JSON == null ?
                new BulkEditFieldUpdateValue()
                {
                    FIELD_ID = entityField.FIELD_ID,
                    FIELD_TYPE = entityField.FIELD_TYPE,
                    NEW_VALUE = new EditField()
                    {
                        STRING_VALUES = entityField.STRING_VALUES
                    }
                } :
                JsonConvert.DeserializeObject<BulkEditFieldUpdateValue>(entityField.JSON);

            // As in the dropdown editor, a missing options list becomes an empty list, but no
            // blank entry is added. An empty selection list stands for "no value".
            var dropdownOptions = entityField.FIELD_DEFINITION
                                     .DROPDOWN_OPTIONS
                                     ?.ToList()
                                     .Select(x => new KeyValuePair<FieldDropdownOptionWrapper, string>(
                                         new FieldDropdownOptionWrapper
                                         {
                                             Option = x.OPTION_VALUE
                                         }, x.OPTION_DISPLAY ?? x.OPTION_VALUE))
                                     .ToList() ?? new List<KeyValuePair<FieldDropdownOptionWrapper, string>>();

            // Existing selections are rebuilt as wrappers around each stored value; a null stored
            // list leaves SelectedKeys null.
            var view = new MultiSelectionEditRenderItemView<FieldDropdownOptionWrapper, string>()
            {
                Title = LocalizationExtensions.ToLocalized(ResourceName.Label_Title),
                Placeholder = LocalizationExtensions.ToLocalized(ResourceName.Label_Title),
                SelectedKeys = bulkEditFieldChangeValue.NEW_VALUE.STRING_VALUES
                                                       ?.Select(x => new FieldDropdownOptionWrapper { Option = x })
                                                       .ToList(),
                ItemsSource = dropdownOptions
            };

            // Each change replaces the whole stored list with the selected values; a null
            // selection stores null.
            view.SelectionsChanged += (options) =>
            {
                bulkEditFieldChangeValue.NEW_VALUE.STRING_VALUES = options?.Select(o => o.Option).ToList();
                entityField.JSON = JsonConvert.SerializeObject(bulkEditFieldChangeValue);
            };

            // The summary text joins the field's own values with commas, so "A" and "B" give
            // "A,B". It comes from entityField.STRING_VALUES, not from the stored JSON, and stays
            // unset when the field has no values.
            if (entityField.STRING_VALUES?.Any() == true)
            {
                view.Value = string.Join(",", entityField.STRING_VALUES);
            }

            if (view.Content is Grid grid)
                grid.Padding = 0;
            return view;
        }

        /// <summary>
        /// Date-only editor for NEW_VALUE.DATE_VALUE, seeded from the field's DATE_VALUE and tagged
        /// with the field's edit automation id.
        /// </summary>
        private View CreateDateFieldTypeView(EntityField entityField)
        {
            var bulkEditFieldChangeValue = entityField.JSON == null ?
                new BulkEditFieldUpdateValue()
                {
                    FIELD_ID = entityField.FIELD_ID,
                    FIELD_TYPE = entityField.FIELD_TYPE,
                    NEW_VALUE = new EditField()
                    {
                        DATE_VALUE = entityField.DATE_VALUE
                    }
                } :
                JsonConvert.DeserializeObject<BulkEditFieldUpdateValue>(entityField.JSON);

            var dateEditRenderItemView = DateEditRenderItemView.CreateDate(
                LocalizationExtensions.ToLocalized(ResourceName.Label_Title),
                bulkEditFieldChangeValue.NEW_VALUE.DATE_VALUE,
                date =>
                {
                    // Keeps only the date part, so a pick carrying a 14:30 time is stored at
                    // midnight of that day; clearing stores null.
                    bulkEditFieldChangeValue.NEW_VALUE.DATE_VALUE = date?.Date;
                    entityField.JSON = JsonConvert.SerializeObject(bulkEditFieldChangeValue);
                }, automationId: Reference.AutomationIds.EditField(entityField.FIELD_ID));

            if (dateEditRenderItemView.Content is Grid grid)
                grid.Padding = 0;
            return dateEditRenderItemView;
        }

        /// <summary>
        /// Same as the date editor but built with CreateDateTime, so a time of day can be picked.
        /// </summary>
        private View CreateDateTimeTypeView(EntityField entityField)
        {
            var bulkEditFieldChangeValue = entityField.JSON == null ?
                new BulkEditFieldUpdateValue()
                {
                    FIELD_ID = entityField.FIELD_ID,
                    FIELD_TYPE = entityField.FIELD_TYPE,
                    NEW_VALUE = new EditField()
                    {
                        DATE_VALUE = entityField.DATE_VALUE
                    }
                } :
                JsonConvert.DeserializeObject<BulkEditFieldUpdateValue>(entityField.JSON);

            var dateEditRenderItemView = DateEditRenderItemView.CreateDateTime(
                LocalizationExtensions.ToLocalized(ResourceName.Label_Title),
                bulkEditFieldChangeValue.NEW_VALUE.DATE_VALUE,
                date =>
                {
                    // Stores the value with its time of day, unlike the date editor, which
                    // truncates to midnight.
                    bulkEditFieldChangeValue.NEW_VALUE.DATE_VALUE = date;
                    entityField.JSON = JsonConvert.SerializeObject(bulkEditFieldChangeValue);
                }, automationId: Reference.AutomationIds.EditField(entityField.FIELD_ID));

            if (dateEditRenderItemView.Content is Grid grid)
                grid.Padding = 0;
            return dateEditRenderItemView;
        }


        /// <summary>
        /// Multiline counterpart of the text editor, with the same three modes, flags, grid layout
        /// and JSON handling. It uses auto-growing Editor controls, has no numeric keyboard, and
        /// leaves the radio buttons with their default background.
        /// </summary>
        private View CreateMultilineTextTypeView(EntityField entityField)
        {
            var bulkEditFieldChangeValue = entityField.JSON == null ?
                new BulkEditFieldUpdateValue()
                {
                    FIELD_ID = entityField.FIELD_ID,
                    FIELD_TYPE = entityField.FIELD_TYPE,
                    CHANGE_IS_ENABLED = true,
                    NEW_VALUE = new EditField(),
                    FIND_THIS_VALUE = new EditField(),
                    REPLACE_THIS_VALUE = new EditField()
                } :
                JsonConvert.DeserializeObject<BulkEditFieldUpdateValue>(entityField.JSON);

            // Same six-row, three-column layout as the text editor; with
            // EditorAutoSizeOption.TextChanges the Auto rows grow as text is entered.
            var grid = new Grid()
            {
                RowDefinitions = new Dictionary<int, GridLength>()
                {
                    {0, GridLength.Auto},
                    {1, new GridLength(FormThemes.SeparatorHeight, GridUnitType.Absolute)},
                    {2, GridLength.Auto},
                    {3, GridLength.Auto},
                    {4, new GridLength(FormThemes.SeparatorHeight, GridUnitType.Absolute)},
                    {5, GridLength.Auto}
                }.ToRowDefinitions(),
                ColumnDefinitions = new Dictionary<int, GridLength>()
                {
                    {0, GridLength.Auto},
                    {1, GridLength.Auto},
                    {2, GridLength.Star}
                }.ToColumnDefinitions(),
                Children =
                    {
                        new RadioButton().Assign(out var firstRadioButton).RowCol(0,0),
                        new Label()
                        {
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.End,
                            Text = LocalizationExtensions.ToLocalized(ResourceName.Label_Title),
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                        }.RowCol(0,1),
                        new Editor
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Placeholder = LocalizationExtensions.ToLocalized(ResourceName.BulkEdit_ValuePlaceholder),
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            Text = bulkEditFieldChangeValue.NEW_VALUE.STRING_VALUE,
                            AutoSize = EditorAutoSizeOption.TextChanges
                        }.Assign(out var changeToValueEntry).RowCol(0,2),
                        CreateSeparator().RowCol(1,0,1,3),
                        new RadioButton().Assign(out var secondRadioButton).RowCol(2,0,2,1),
                        new Label()
                        {
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.End,
                            Text = LocalizationExtensions.ToLocalized(ResourceName.BulkEdit_FindThisValue),
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                        }.RowCol(2,1),
                        new Editor
                        {
                            Placeholder = LocalizationExtensions.ToLocalized(ResourceName.BulkEdit_FindValuePlaceholder),
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            Text = bulkEditFieldChangeValue.FIND_THIS_VALUE.STRING_VALUE,
                            AutoSize = EditorAutoSizeOption.TextChanges
                        }.Assign(out var findValueEntry).RowCol(2,2),
                        new Label()
                        {
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalTextAlignment = TextAlignment.End,
                            Text = LocalizationExtensions.ToLocalized(ResourceName.BulkEdit_AndReplaceWithThis),
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                        }.RowCol(3,1),
                        new Editor
                        {
                            Placeholder = LocalizationExtensions.ToLocalized(ResourceName.BulkEdit_ValuePlaceholder),
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            Text = bulkEditFieldChangeValue.REPLACE_THIS_VALUE.STRING_VALUE,
                            AutoSize = EditorAutoSizeOption.TextChanges
                        }.Assign(out var replaceValueEntry).RowCol(3,2),
                        CreateSeparator().RowCol(4,0,1,3),
                        new RadioButton().Assign(out var thirdRadioButton).RowCol(5,0),
                        new Label()
                        {
                            VerticalOptions = LayoutOptions.Center,
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                            Text = LocalizationExtensions.ToLocalized(ResourceName.BulkEdit_RemoveWhitespace)
                        }.RowCol(5,1,1,2)
                    }
            };

            // Each handler is attached before its IsChecked assignment, as in the text editor. The
            // initial check fires CheckedChanged and writes JSON, and the shared parent keeps only
            // one mode checked.
            firstRadioButton.CheckedChanged += (s, e) =>
            {
                bulkEditFieldChangeValue.CHANGE_IS_ENABLED = e.Value;
                UpdateEntityFieldJson();
            };
            changeToValueEntry.TextChanged += (s, e) =>
            {
                bulkEditFieldChangeValue.NEW_VALUE.STRING_VALUE = e.NewTextValue;
                UpdateEntityFieldJson();
            };
            firstRadioButton.IsChecked = bulkEditFieldChangeValue.CHANGE_IS_ENABLED;

            secondRadioButton.CheckedChanged += (s, e) =>
            {
                bulkEditFieldChangeValue.REPLACE_IS_ENABLED = e.Value;
                UpdateEntityFieldJson();
            };
            findValueEntry.TextChanged += (s, e) =>
            {
                bulkEditFieldChangeValue.FIND_THIS_VALUE.STRING_VALUE = e.NewTextValue;
                UpdateEntityFieldJson();
            };
            secondRadioButton.IsChecked = bulkEditFieldChangeValue.REPLACE_IS_ENABLED;

            replaceValueEntry.TextChanged += (s, e) =>
            {
                bulkEditFieldChangeValue.REPLACE_THIS_VALUE.STRING_VALUE = e.NewTextValue;
                UpdateEntityFieldJson();
            };

            thirdRadioButton.CheckedChanged += (s, e) =>
            {
                bulkEditFieldChangeValue.REMOVE_WHITESPACE_IS_ENABLED = e.Value;
                UpdateEntityFieldJson();
            };
            thirdRadioButton.IsChecked = bulkEditFieldChangeValue.REMOVE_WHITESPACE_IS_ENABLED;

            // Serializes the whole change object on every keystroke or toggle, so entityField.JSON
            // always matches the controls.
            void UpdateEntityFieldJson() => entityField.JSON = JsonConvert.SerializeObject(bulkEditFieldChangeValue);

            return grid;
        }

        /// <summary>
        /// Yes/No selector for a BIT field, storing the choice in NEW_VALUE.BOOLEAN_VALUE and
        /// seeded from the field's BOOLEAN_VALUE.
        /// </summary>
        private View CreateBitFieldTypeView(EntityField entityField)
        {
            var bulkEditFieldChangeValue = entityField.JSON == null ?
                new BulkEditFieldUpdateValue()
                {
                    FIELD_ID = entityField.FIELD_ID,
                    FIELD_TYPE = entityField.FIELD_TYPE,
                    NEW_VALUE = new EditField()
                    {
                        BOOLEAN_VALUE = entityField.BOOLEAN_VALUE
                    }
                } :
                JsonConvert.DeserializeObject<BulkEditFieldUpdateValue>(entityField.JSON);

            // There are exactly two choices, so unlike the dropdown editor there is no blank
            // entry, and the value cannot be cleared here.
            var options = new List<KeyValuePair<bool, string>>
            {
                new KeyValuePair<bool, string>(true, LocalizationExtensions.ToLocalized(ResourceName.Label_Yes)),
                new KeyValuePair<bool, string>(false, LocalizationExtensions.ToLocalized(ResourceName.Label_No))
            };

            // A missing value defaults to true (Yes) before the view is built, so the .Value read
            // below cannot throw. This method writes JSON only from the selection callback, so the
            // default reaches entityField.JSON only when that callback runs.
            if (!bulkEditFieldChangeValue.NEW_VALUE.BOOLEAN_VALUE.HasValue)
                bulkEditFieldChangeValue.NEW_VALUE.BOOLEAN_VALUE = true;

            var view = SelectionInputEditRenderItemView<bool, string>.Create<bool, string>(
                LocalizationExtensions.ToLocalized(ResourceName.Label_Title),
                bulkEditFieldChangeValue.NEW_VALUE.BOOLEAN_VALUE.Value,
                options,
                (option) =>
                {
                    bulkEditFieldChangeValue.NEW_VALUE.BOOLEAN_VALUE = option;
                    entityField.JSON = JsonConvert.SerializeObject(bulkEditFieldChangeValue);
                });

            if (view.Content is Grid grid)
                grid.Padding = 0;
            return view;
        }
    }
}
