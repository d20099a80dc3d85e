/*
 * Builds the views for a record's detail tab from server-supplied render items. CreateView creates
 * a LayoutRulesCoordinator only when the tab has layout rules, and does so before calling the
 * base, so that any OnSectionViewCreated or AddRenderItem calls made while the base builds the
 * view can register with it; ValidateLayout runs once building is done. CreateRenderTypeView
 * parses each item's RENDER_ITEM_TYPE and dispatches to one private builder, and AddRenderItem is
 * the common sink for the built views. Most builders read the item's first field, and several
 * share the text, lookup and user-contact paths. Tap handlers capture objectId, fullObjectType and
 * navigation from the base and run later, when the user taps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CSharpForMarkup;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Essentials;
using NorvoNo.BL;
using NorvoNo.Reference;

namespace NorvoNo
{
    /// <summary>
    /// Turns each render item of a detail tab into zero or more views, applies the item's hidden
    /// flag, and feeds the views to the layout rules when there are any.
    /// </summary>
    public class DetailTabInfoProcessor : InfoProcessor<DetailTabInfo>
    {
        /// <summary>
        /// When true, an opportunity-state view on an Opportunity record becomes tappable and opens
        /// the state editor; otherwise that view is read-only.
        /// </summary>
        public bool CanEdit { get; set; }
        /// <summary>
        /// Only copied into the EmailRecipient of each email view; it is not checked anywhere else
        /// in this class.
        /// </summary>
        public bool CanSendEmail { get; set; }
        /// <summary>
        /// Used as the recipient display name in email views and passed to phone views; it is read
        /// when each view is built, so it must be set before CreateView.
        /// </summary>
        public string RecordTitle { get; set; }
        /// <summary>
        /// Stays null when the tab has no layout rules, so every use goes through the
        /// null-conditional operator.
        /// </summary>
        private LayoutRulesCoordinator<DetailTabInfo> layoutRulesCoordinator;
        /// <summary>
        /// Selects between Android drawable names (ic_*) and iOS bundle file names (*.png) for the
        /// icon lookups below.
        /// </summary>
        private bool IsAndroid => Device.RuntimePlatform == Device.Android;

        public DetailTabInfoProcessor(FullObjectType fullObjectType, long objectId, INavigation navigation)
            : base(fullObjectType, objectId, navigation)
        {
        }

        /// <summary>
        /// Builds the tab view through the base class and, when layout rules exist, hooks the rules
        /// coordinator around that build.
        /// </summary>
        public override StackLayout CreateView(DetailTabInfo entitySectionParent)
        {
            // A null LAYOUT_RULES and an empty list are treated the same, and neither creates a
            // coordinator.
            if (entitySectionParent.LAYOUT_RULES?.Any() == true)
            {
                layoutRulesCoordinator = new LayoutRulesCoordinator<DetailTabInfo>(entitySectionParent, null);
            }

            var result = base.CreateView(entitySectionParent);
            // Runs only after the base has built every section and item, so all registrations
            // exist before the rules are checked.
            layoutRulesCoordinator?.ValidateLayout();
            return result;
        }

        protected override void OnSectionViewCreated(EntitySection section, ToggleStateView toggleStateView)
        {
            base.OnSectionViewCreated(section, toggleStateView);
            // Registers the section's toggle view under its SECTION_ID so that layout rules can
            // later show, hide or toggle the whole section.
            layoutRulesCoordinator?.RegisterSection(section.SECTION_ID, toggleStateView);
        }

        /// <summary>
        /// Returns a list because some render types (dates to remember, email domains) produce one
        /// view per value, and others produce exactly one.
        /// </summary>
        public override List<EntityRenderItemView> CreateRenderTypeView(EntityRenderItem entityRenderItem)
        {
            var results = new List<EntityRenderItemView>();
            // The parse ignores case, so "text" and "TEXT" both map to TEXT; an unknown name fails
            // the parse, and an item with no fields is rejected here as well. Every builder
            // reached past this check can therefore call FIELDS.First().
            if (!Enum.TryParse(entityRenderItem.RENDER_ITEM_TYPE, ignoreCase: true, out LayoutRenderType result) || !entityRenderItem.FIELDS.Any())
            {
                // This early error view bypasses AddRenderItem, so it gets no hidden flag, is not
                // collected as cleanable and is not registered with the layout rules.
                results.Add(CreateErrorView(entityRenderItem));
                return results;
            }

            // Many types share a builder: plain values go to CreateTextRenderType, linked records
            // to CreateLookupRenderType, and free text to CreateHyperlinkTextRenderType, which may
            // switch to HTML rendering.
            switch (result)
            {
                case LayoutRenderType.ADDRESS:
                    AddRenderItem(results, entityRenderItem, CreateAddressView(entityRenderItem));
                    break;
                case LayoutRenderType.ASSIGNMENT:
                    AddRenderItem(results, entityRenderItem, CreateAssignmentRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.AUDIT_TEXT:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.BOOLEAN:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.CHECKBOX:
                    AddRenderItem(results, entityRenderItem, CreateCheckboxView(entityRenderItem));
                    break;
                case LayoutRenderType.CONTACT_USER:
                    AddRenderItem(results, entityRenderItem, CreateUserContactRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.CONTACT_EMAIL_LINK:
                    AddRenderItem(results, entityRenderItem, CreateContactEmailLinkRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.CONTACT_LINK:
                    AddRenderItem(results, entityRenderItem, CreateLookupRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.CURRENCY_PRICE:
                    AddRenderItem(results, entityRenderItem, CreateCurrencyPriceRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.DATE:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.DATE_TIME:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.DATE_TO_REMEMBER:
                    // Converted to an array to match the params parameter, so each date view is
                    // registered under the same render item id.
                    AddRenderItem(results, entityRenderItem, CreateDateToRememberViews(entityRenderItem).ToArray());
                    break;
                case LayoutRenderType.DROPDOWN:
                    AddRenderItem(results, entityRenderItem, CreateDropdownViews(entityRenderItem));
                    break;
                case LayoutRenderType.EMAIL:
                    AddRenderItem(results, entityRenderItem, CreateEmailRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.EMAIL_ACTIONS:
                    AddRenderItem(results, entityRenderItem, CreateEmailEventsRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.EMAIL_DOMAINS:
                    // This list may be empty, and AddRenderItem then registers the item id with no
                    // views.
                    AddRenderItem(results, entityRenderItem, CreateEmailDomainsRenderType(entityRenderItem).ToArray());
                    break;
                case LayoutRenderType.EMAIL_REF:
                    AddRenderItem(results, entityRenderItem, CreateEmailRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.FILE_ATTACHMENTS:
                    AddRenderItem(results, entityRenderItem, CreateFileAttachmentsType(entityRenderItem));
                    break;
                case LayoutRenderType.FULL_NAME:
                    AddRenderItem(results, entityRenderItem, CreateFullNameView(entityRenderItem));
                    break;
                case LayoutRenderType.IMAGE:
                    AddRenderItem(results, entityRenderItem, CreateImageView(entityRenderItem));
                    break;
                case LayoutRenderType.INITIAL_STAGE:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.LEAD_STATUS:
                    AddRenderItem(results, entityRenderItem, CreateLeadStatusRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.LINKED_PIPELINE:
                    AddRenderItem(results, entityRenderItem, CreateLookupRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.LINKED_USER:
                    AddRenderItem(results, entityRenderItem, CreateLookupRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.LINKED_VALUE:
                    AddRenderItem(results, entityRenderItem, CreateLookupRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.LINK:
                    AddRenderItem(results, entityRenderItem, CreateLookupRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.LONG_TEXT:
                    AddRenderItem(results, entityRenderItem, CreateHyperlinkTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.MULTISELECT:
                    AddRenderItem(results, entityRenderItem, CreateMultiselectViews(entityRenderItem));
                    break;
                case LayoutRenderType.NOTE_TEXT:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.NUMERIC:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.OPPORTUNITY_STATE:
                    AddRenderItem(results, entityRenderItem, CreateOpportunityStateRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.PERCENTAGE:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.PHONE:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.PHONE_SMALL:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.PHONE_WITH_ACTIONS:
                    AddRenderItem(results, entityRenderItem, CreatePhoneRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.PROCESS_DETAIL_LAYOUT_DEFINITION:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.PROJECT_SCORE:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.PUBLIC_VISIBILITY:
                    AddRenderItem(results, entityRenderItem, CreatePublicVisibilityRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.READONLY_LAYOUT_DEFINITION:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.REDACTOR_TEXT:
                    AddRenderItem(results, entityRenderItem, CreateRedactorRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.SOCIAL_PROFILE:
                    AddRenderItem(results, entityRenderItem, CreateSocialProfileViews(entityRenderItem));
                    break;
                case LayoutRenderType.SUBPROJECT_CONVERSION:
                    AddRenderItem(results, entityRenderItem, CreateLookupRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.SUBPROJECT_CONVERSION_TEXT:
                    AddRenderItem(results, entityRenderItem, CreateTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.TAG:
                    AddRenderItem(results, entityRenderItem, CreateTagRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.TEXT:
                    AddRenderItem(results, entityRenderItem, CreateHyperlinkTextRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.TICKET_CC_BCC:
                    AddRenderItem(results, entityRenderItem, CreateTicketCcBccRenderType(entityRenderItem));
                    break;
                case LayoutRenderType.WEBSITE:
                    AddRenderItem(results, entityRenderItem, CreateWebsiteRenderType(entityRenderItem));
                    break;
                // Reached by enum values that parse but have no case above. Enum.TryParse also
                // accepts numeric strings such as "999" that name no member, and those land here
                // too.
                default:
                    AddRenderItem(results, entityRenderItem, CreateErrorView(entityRenderItem));
                    break;
            }

            return results;
        }

        /// <summary>
        /// Common sink for built views: each view takes the item's hidden flag, joins the output
        /// list and, if it implements ICleanable, the inherited cleanables list. All of the item's
        /// views are then registered together under one RENDER_ITEM_ID.
        /// </summary>
        private void AddRenderItem(List<EntityRenderItemView> entityRenderItemViews, EntityRenderItem entityRenderItem, params EntityRenderItemView[] items)
        {
            foreach (var entityRenderItemView in items)
            {
                // With no RENDER_ITEM_DEFINITION the view keeps its own default visibility, and no
                // hidden flag is applied.
                if (entityRenderItem.RENDER_ITEM_DEFINITION != null)
                {
                    entityRenderItemView.IsVisible = !entityRenderItem.RENDER_ITEM_DEFINITION.HIDDEN;
                }

                entityRenderItemViews.Add(entityRenderItemView);
                if (entityRenderItemView is ICleanable cleanable)
                {
                    cleanables.Add(cleanable);
                }
            }

            // Called once with the whole array rather than once per view, so layout rules treat
            // every view of an item (for example each email domain) as one unit.
            layoutRulesCoordinator?.RegisterRenderItem(entityRenderItem.RENDER_ITEM_ID, items);
        }

        /// <summary>
        /// Shows the first field's string as the state; the tap that opens the editor is attached
        /// only when this record is an Opportunity and CanEdit is true.
        /// </summary>
        private EntityRenderItemView CreateOpportunityStateRenderType(EntityRenderItem entityRenderItem)
        {
            EntityField entityField = entityRenderItem.FIELDS.First();

            var result = new OpportunityStateRenderItemView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                State = entityField.STRING_VALUE,
                AutomationId = AutomationIds.DetailField(entityField.FIELD_ID)
            };

            if (fullObjectType.ObjectType == ObjectType.Opportunity && CanEdit)
            {
                // The editor receives only this record's objectId and loads the state itself; the
                // shown value is not passed along.
                result.Tap(new Command(async () => await navigation.NavigateToEditOpportunityState(new OpportunityStateEditViewModel { OpportunityId = objectId })));
            }

            return result;
        }

        /// <summary>
        /// The responsible user wins when both fields exist. A team-only assignment shows the team
        /// name as plain text, and an item with neither field shows an error view.
        /// </summary>
        private EntityRenderItemView CreateAssignmentRenderType(EntityRenderItem entityRenderItem)
        {
            EntityField responsibleUserField = entityRenderItem.FindField("RESPONSIBLE_USER_ID");
            EntityField assignedTeamField = entityRenderItem.FindField("ASSIGNED_TEAM_ID");
            if (responsibleUserField != null)
            {
                return CreateUserContactRenderType(entityRenderItem.RENDER_ITEM_LABEL, responsibleUserField);
            }
            if (assignedTeamField != null)
            {
                return CreateTextRenderType(entityRenderItem.RENDER_ITEM_LABEL, assignedTeamField.STRING_VALUE, assignedTeamField.FIELD_ID);
            }
            return CreateErrorView(entityRenderItem);
        }

        /// <summary>
        /// Requires exactly two fields and shows only the second field's string value. For example,
        /// a three-field item becomes an error view, and the first field of a two-field item is
        /// never displayed.
        /// </summary>
        private EntityRenderItemView CreateCurrencyPriceRenderType(EntityRenderItem entityRenderItem)
        {
            if (entityRenderItem.FIELDS.Count != 2)
            {
                return CreateErrorView(entityRenderItem);
            }

            var entityField = entityRenderItem.FIELDS[1];

            return new TitleValueView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Value = entityField.STRING_VALUE
            };
        }

        /// <summary>
        /// Only a string that Boolean.TryParse reads as false (case-insensitive, such as "False")
        /// shows Private. A missing field also reaches the Public default, because
        /// field?.STRING_VALUE is then null.
        /// </summary>
        private EntityRenderItemView CreatePublicVisibilityRenderType(EntityRenderItem entityRenderItem)
        {
            var field = entityRenderItem.FIELDS.FirstOrDefault();
            if (!Boolean.TryParse(field?.STRING_VALUE, out bool visibility))
            {
                // null or unidentified values (empty string) are interpreted as Public visibility, which is also the default state
                visibility = true;
            }

            return new TitleValueView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Value = visibility ? ResourceName.RCRD_LBL_PUBLIC.ToLocalized() : ResourceName.RCRD_LBL_PRIVATE.ToLocalized()
            };
        }

        /// <summary>
        /// The placemark parts are chosen by substrings of FIELD_ID, while the displayed text is
        /// built independently from every non-empty field value.
        /// </summary>
        private EntityRenderItemView CreateAddressView(EntityRenderItem entityRenderItem)
        {
            // Matching is a case-insensitive substring test, and the first match wins. For
            // example, "BILLING_CITY" fills city, and a field id containing both STATE and another
            // key can be picked up by more than one of these lookups.
            string street = entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_ID.Contains("STREET", StringComparison.OrdinalIgnoreCase))?.STRING_VALUE;
            string city = entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_ID.Contains("CITY", StringComparison.OrdinalIgnoreCase))?.STRING_VALUE;
            string state = entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_ID.Contains("STATE", StringComparison.OrdinalIgnoreCase))?.STRING_VALUE;
            string postalCode = entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_ID.Contains("POSTCODE", StringComparison.OrdinalIgnoreCase))?.STRING_VALUE;
            string country = entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_ID.Contains("COUNTRY", StringComparison.OrdinalIgnoreCase))?.STRING_VALUE;

            // Value joins every non-empty STRING_VALUE in field order, one per line, including
            // fields that matched no placemark key. A null FIELDS gives an empty Value instead of
            // throwing.
            var result = new TitleAddressView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Value = string.Join(Environment.NewLine, entityRenderItem.FIELDS?.Where(x => !string.IsNullOrEmpty(x.STRING_VALUE)).Select(x => x.STRING_VALUE) ?? Enumerable.Empty<string>()),
                Placemark = new Placemark
                {
                    Thoroughfare = street,
                    Locality = city,
                    AdminArea = state,
                    PostalCode = postalCode,
                    CountryCode = country
                }
            };

            // The location icon is tinted with the theme's secondary text color, like the other
            // list icons here.
            result.ImageSource = TintedImageSource.FromFile("ic_location_blue", PresentationTheme.CustomAppTheme.TextColorSecondary);

            return result;
        }

        /// <summary>
        /// A null BOOLEAN_VALUE is shown as unchecked.
        /// </summary>
        private EntityRenderItemView CreateCheckboxView(EntityRenderItem entityRenderItem)
        {
            EntityField entityField = entityRenderItem.FIELDS.First();
            return new TitleBooleanView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                IsChecked = entityField.BOOLEAN_VALUE.GetValueOrDefault(),
                AutomationId = AutomationIds.DetailField(entityField.FIELD_ID)
            };
        }

        /// <summary>
        /// Picks the email-link field and the avatar field by field type rather than by position.
        /// Tap behaviour depends on what is present, as set out below.
        /// </summary>
        private EntityRenderItemView CreateContactEmailLinkRenderType(EntityRenderItem entityRenderItem)
        {
            var emailField = entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_TYPE.ToFieldType() == FieldType.LINK_EMAIL);
            string emailAddress = emailField?.STRING_VALUE;
            CompositeRecordKey recordValue = emailField?.RECORD_VALUE;
            string imageUrl = entityRenderItem.FIELDS?.FirstOrDefault(x => x.FIELD_TYPE.ToFieldType() == FieldType.AVATAR)?.STRING_VALUE;

            var result = new TitleValueImageView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Value = emailAddress
            };

            // A non-empty avatar value must be an absolute URI, because new Uri throws otherwise. A
            // missing or empty avatar falls back to the tinted contact icon.
            if (string.IsNullOrEmpty(imageUrl))
            {
                result.ImageSource = new FullObjectType(ObjectType.Contact).ToIconImageSource(PresentationTheme.CustomAppTheme.TextColorSecondary);
            }
            else
            {
                result.ImageSource = ImageSource.FromUri(new Uri(imageUrl));
            }

            // With both a linked record and an address, a tap opens that record. With only an
            // address, a tap composes an email. Without an address there is no tap, even if a
            // record key exists.
            if (recordValue != null && emailAddress != null)
            {
                result.Tap(new Command(async () =>
                {
                    // This local fullObjectType shadows the inherited one and describes the linked
                    // record's type, not the record on screen.
                    FullObjectType fullObjectType = recordValue.RECORD_TYPE.ToFullObjectType();
                    await navigation.NavigateToDetails(fullObjectType, recordValue.RECORD_ID);
                }));
            }
            else if (emailAddress != null)
            {
                result.Tap(new Command(async () =>
                {
                    // Uses the inherited fullObjectType, so the compose action is tied to the
                    // record being viewed, not to the contact.
                    await navigation.ComposeEmail(fullObjectType.ToUserActionProvider(), emailAddress);
                }));
            }

            return result;
        }

        /// <summary>
        /// Prefers the dropdown option's display text and falls back to the raw string when no
        /// option value is attached.
        /// </summary>
        private EntityRenderItemView CreateDropdownViews(EntityRenderItem entityRenderItem)
        {
            EntityField entityField = entityRenderItem.FIELDS.First();
            return new TitleValueView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Value = entityField.DROPDOWN_OPTION_VALUE?.OPTION_DISPLAY ?? entityField.STRING_VALUE,
                AutomationId = AutomationIds.DetailField(entityField.FIELD_ID)
            };
        }

        /// <summary>
        /// Builds the email view even when the item has no field; in that case Value and the
        /// recipient's EMAIL are both null and no automation id is set.
        /// </summary>
        private EntityRenderItemView CreateEmailRenderType(EntityRenderItem entityRenderItem)
        {
            EntityField entityField = entityRenderItem.FIELDS?.FirstOrDefault();

            var result = new TitleEmailView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Value = entityField?.STRING_VALUE,
                Bcc = AlrivanServices.UserSettings.BCCEmail,
                ImageSource = new FullObjectType(ObjectType.Email).ToIconImageSource(PresentationTheme.CustomAppTheme.TextColorSecondary)
            };

            if (entityField != null)
            {
                result.AutomationId = AutomationIds.DetailField(entityField.FIELD_ID);
            }

            // EMAIL is read back from result.Value after the initializer, so the recipient always
            // carries the same address the view displays.
            result.EmailRecipient = new EmailRecipient
            {
                ID = objectId,
                OBJECT_NAME = fullObjectType.ObjectName,
                DISPLAY_NAME = RecordTitle,
                EMAIL = result.Value,
                CanSendEmail = CanSendEmail
            };

            return result;
        }

        /// <summary>
        /// The events view receives the whole render item and reads its fields itself.
        /// </summary>
        private EntityRenderItemView CreateEmailEventsRenderType(EntityRenderItem entityRenderItem)
        {
            return new TitleEmailEventsView(entityRenderItem);
        }

        /// <summary>
        /// The views built here carry no automation id and use a shared localized title rather than
        /// the item's label.
        /// </summary>
        private List<EntityRenderItemView> CreateEmailDomainsRenderType(EntityRenderItem entityRenderItem)
        {
            // One view is produced per address, each with the same generic label. No email-link
            // field, or a null STRING_VALUES, produces no views at all.
            var emailDomainField = entityRenderItem.FIELDS.FirstOrDefault(x => x.FIELD_TYPE.ToFieldType() == FieldType.LINK_EMAIL);
            var result = new List<EntityRenderItemView>();
            foreach (var item in emailDomainField?.STRING_VALUES ?? Enumerable.Empty<string>())
            {
                result.Add(new TitleValueView { Title = ResourceName.MSG_LBL_EMAIL_ADDRESS.ToLocalized(), Value = item });
            }

            return result;
        }

        /// <summary>
        /// Joins all selected values with ", ", for example ["Red","Blue"] becomes "Red, Blue"; a
        /// null STRING_VALUES gives an empty string.
        /// </summary>
        private EntityRenderItemView CreateMultiselectViews(EntityRenderItem entityRenderItem)
        {
            EntityField entityField = entityRenderItem.FIELDS.First();

            var result = new TitleValueView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Value = string.Join(", ", entityField.STRING_VALUES ?? Enumerable.Empty<string>())
            };

            return result;
        }

        /// <summary>
        /// Renders the first field's value as HTML under a gray label. This builder is also reached
        /// from CreateHyperlinkTextRenderType after plain text has been turned into HTML links, and
        /// a missing field or null value gives empty HTML.
        /// </summary>
        private EntityRenderItemView CreateRedactorRenderType(EntityRenderItem entityRenderItem)
        {
            string redactorText = entityRenderItem.FIELDS?.FirstOrDefault()?.STRING_VALUE ?? string.Empty;

            return new EntityRenderItemView
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        new Label
                        {
                            // The label is start-aligned so it sits left like the titles of the
                            // other detail rows.
                            HorizontalOptions = LayoutOptions.Start,
                            TextColor = Color.Gray,
                            Text = entityRenderItem.RENDER_ITEM_LABEL
                        }.Font(size: 14),
                        new RedactorView { Html = redactorText }.Height(20)
                    }
                }
            }.PaddingsForDetailView();
        }

        /// <summary>
        /// Shows the profile value lowercased and picks an icon from FIELD_ID. For Twitter, a value
        /// that looks like a twitter.com URL gets the classic bird icon, and anything else gets the
        /// tinted X logo.
        /// </summary>
        private EntityRenderItemView CreateSocialProfileViews(EntityRenderItem entityRenderItem)
        {
            string GetUrlRegexPattern(string shortUrl)
            {
                const string FIXED_URL_PART = @"(http(s)?://(www.)?";

                return $"{FIXED_URL_PART}{shortUrl}/)";
            }
            EntityField entityField = entityRenderItem.FIELDS.First();

            string username = entityField.STRING_VALUE?.ToLowerInvariant() ?? string.Empty;
            AppLinkInfo appLinkInfo = null;

            var socialTitleView = new TitleWebsiteView()
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Value = username,
                AutomationId = AutomationIds.DetailField(entityField.FIELD_ID)
            };

            // A blank FIELD_ID, or any id other than the three handled below, leaves the view
            // without an icon.
            if (!string.IsNullOrWhiteSpace(entityField.FIELD_ID))
            {
                switch (entityField.FIELD_ID.ToUpperInvariant())
                {
                    case "SOCIAL_LINKEDIN":
                        socialTitleView.ImageSource = ImageSource.FromFile(IsAndroid ? "ic_linkedin" : "linkedIn.png");
                        break;
                    case "SOCIAL_FACEBOOK":
                        socialTitleView.ImageSource = ImageSource.FromFile(IsAndroid ? "ic_facebook" : "facebook.png");
                        break;
                    case "SOCIAL_TWITTER":
                        if (Regex.IsMatch(username, GetUrlRegexPattern("twitter.com")))
                        {
                            socialTitleView.ImageSource = ImageSource.FromFile(IsAndroid ? "ic_twitter" : "twitter.png");
                        }
                        else
                        {
                            // Crop the svg file to the size of the icon itself, without the paddings.
                            socialTitleView.ImageSource = SvgImageSource.FromSvgFile("x_logo.svg", new Size(24, 24), crop: true, targetSize: new Size(10, 10), tint: DarkModeHandler.DarkModeEnabled ? Color.White : Color.Black);
                        }
                        break;
                    default:
                        break;
                }
            }

            socialTitleView.AppLinkInfo = appLinkInfo;

            return socialTitleView;
        }

        /// <summary>
        /// The full name is built from the whole render item through ToName().FullName(), not from
        /// a single field.
        /// </summary>
        private EntityRenderItemView CreateFullNameView(EntityRenderItem entityRenderItem)
        {
            return new TitleValueView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Value = entityRenderItem.ToName().FullName()
            };
        }

        /// <summary>
        /// A file attachment exists only when the first field links to a record; its RECORD_ID
        /// becomes the file id and its string becomes the file name.
        /// </summary>
        private EntityRenderItemView CreateImageView(EntityRenderItem entityRenderItem)
        {
            EntityField entityField = entityRenderItem.FIELDS.First();
            var fileAttachment = entityField.RECORD_VALUE == null ? null : new FileAttachment
            {
                FILE_ID = entityField.RECORD_VALUE.RECORD_ID,
                FILE_NAME = entityField.STRING_VALUE
            };

            var result = new ImageDetailView(fullObjectType, objectId, entityField.FIELD_ID, entityRenderItem.RENDER_ITEM_LABEL, fileAttachment);

            if (fileAttachment != null)
            {
                // Reads result.FileId at tap time rather than the id captured here, so the tap
                // follows whatever file id the view holds then and does nothing when it is null.
                result.TapArea.Tap(new Command(async () =>
                {
                    if (result.FileId != null)
                    {
                        await navigation.NavigateToFile(result.FileId.Value);
                    }
                }));
            }

            // Added to cleanables directly; AddRenderItem also adds any view that implements
            // ICleanable.
            cleanables.Add(result);
            return result;
        }

        /// <summary>
        /// Produces one view per field, titled with the field's own string (the occasion name)
        /// rather than the item label. A null DATE_VALUE gives a null value.
        /// </summary>
        private List<EntityRenderItemView> CreateDateToRememberViews(EntityRenderItem entityRenderItem)
        {
            var results = new List<EntityRenderItemView>();
            foreach (EntityField entityField in entityRenderItem.FIELDS)
            {
                results.Add(new TitleValueView
                {
                    Title = entityField.STRING_VALUE,
                    Value = entityField.DATE_VALUE?.ToFormatDate()
                });
            }

            return results;
        }

        /// <summary>
        /// Fields of an unhandled type become an error view that shows the field's text; all other
        /// fields use the label-based overload.
        /// </summary>
        private EntityRenderItemView CreateUserContactRenderType(EntityRenderItem entityRenderItem)
        {
            EntityField entityField = entityRenderItem.FIELDS.First();
            if (CheckErrorFieldType(entityField, out EntityRenderItemView errorView))
            {
                return errorView;
            }

            return CreateUserContactRenderType(entityRenderItem.RENDER_ITEM_LABEL, entityField);
        }

        /// <summary>
        /// Needs a linked record key; without one it returns an error view naming the label. The
        /// icon follows the linked record's type, and a tap resolves the user to their contact.
        /// </summary>
        private EntityRenderItemView CreateUserContactRenderType(string label, EntityField field)
        {
            CompositeRecordKey recordValue = field.RECORD_VALUE;
            if (recordValue == null)
            {
                return new ErrorView { Error = $"Error rendering {label}" };
            }

            // This local shadows the inherited fullObjectType and is used only to pick the icon.
            var fullObjectType = new FullObjectType(recordValue.RECORD_TYPE.ToObjectType(), recordValue.RECORD_TYPE);
            
            var introView = new TitleValueImageView
            {
                Title = label,
                Value = field.STRING_VALUE,
                ImageSource = fullObjectType.ToIconImageSource(PresentationTheme.CustomAppTheme.TextColorSecondary),
                AutomationId = AutomationIds.DetailField(field.FIELD_ID)
            };

            introView.Tap(new Command(async () =>
            {
                User user = null;
                // The user list is fetched synchronously inside the retried delegate, and the user
                // is matched by USER_ID against the linked record's id. user stays null when the
                // fetch is unsuccessful or no user matches.
                bool success = await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, () =>
                {
                    var usersResult = AlrivanServices.DataRing.GetAll<User>().GetAwaiter().GetResult();
                    if (usersResult.Success)
                    {
                        user = usersResult.Data.FirstOrDefault(x => x.USER_ID == recordValue.RECORD_ID);
                    }
                });

                // Navigation requires both a true result from ExecuteWithRetry and a matched user,
                // and it opens the user's CONTACT_ID rather than the user id.
                if (success && user != null)
                {
                    await navigation.NavigateToDetails(new FullObjectType(ObjectType.Contact), user.CONTACT_ID);
                }
            }));

            return introView;
        }

        /// <summary>
        /// Collects the lead status text, its record id and the status type for
        /// TitleLeadStatusView. Any of these may be null when its field is absent.
        /// </summary>
        private EntityRenderItemView CreateLeadStatusRenderType(EntityRenderItem entityRenderItem)
        {
            EntityField entityFields = entityRenderItem.FindField("LEAD_STATUS_ID");
            EntityField statusTypeEntityField = entityRenderItem.FindField("STATUS_TYPE");
            // Editable unless the definition says EDITABLE == false, so a missing field,
            // definition or null flag all leave the view enabled.
            bool isLeadStatusEditable = entityFields?.FIELD_DEFINITION?.EDITABLE != false;

            var result = new TitleLeadStatusView(isEnabled: isLeadStatusEditable)
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Value = entityFields?.STRING_VALUE,
                LeadId = objectId,
                LeadStatusId = entityFields?.RECORD_VALUE?.RECORD_ID,
                StatusType = statusTypeEntityField?.STRING_VALUE
            };

            return result;
        }

        /// <summary>
        /// Resolves a linked-record field in order: unhandled type gives an error view, no record
        /// gives an empty row, a User goes to the user-contact path, a type with an icon gives a
        /// tappable row, and anything else gives plain text.
        /// </summary>
        private EntityRenderItemView CreateLookupRenderType(EntityRenderItem entityRenderItem)
        {
            EntityField entityField = entityRenderItem.FIELDS.First();
            if (CheckErrorFieldType(entityField, out EntityRenderItemView errorView))
            {
                return errorView;
            }

            CompositeRecordKey recordValue = entityField.RECORD_VALUE;
            if (recordValue == null)
            {
                // An unlinked lookup still shows its title, with an empty value and no tap.
                return new TitleValueView { Title = entityRenderItem.RENDER_ITEM_LABEL, Value = null };
            }

            var lookupFullObjectType = new FullObjectType(recordValue.RECORD_TYPE.ToObjectType(), recordValue.RECORD_TYPE);
            ImageSource imageSource = lookupFullObjectType.ToIconImageSource(PresentationTheme.CustomAppTheme.TextColorSecondary);

            // Checked before the icon so that linked users always open their contact record
            // instead of a user detail page.
            if (lookupFullObjectType.ObjectType == ObjectType.User)
            {
                return CreateUserContactRenderType(entityRenderItem.RENDER_ITEM_LABEL, entityField);
            }
            else if (imageSource != null)
            {
                var result = new TitleValueImageView
                {
                    Title = entityRenderItem.RENDER_ITEM_LABEL,
                    Value = entityField.STRING_VALUE,
                    ImageSource = imageSource,
                    AutomationId = AutomationIds.DetailField(entityField.FIELD_ID)
                };
                // The tap opens the linked record using the type and id captured when the view was
                // built.
                result.Tap(new Command(async () => await navigation.NavigateToDetails(lookupFullObjectType, recordValue.RECORD_ID)));

                return result;
            }
            else
            {
                return new TitleValueView
                {
                    Title = entityRenderItem.RENDER_ITEM_LABEL,
                    Value = entityField.STRING_VALUE,
                    AutomationId = AutomationIds.DetailField(entityField.FIELD_ID)
                };
            }
        }

        /// <summary>
        /// More than one field means a list of attachments. Because CreateRenderTypeView rejects
        /// items with no fields, the else branch handles exactly one field.
        /// </summary>
        private EntityRenderItemView CreateFileAttachmentsType(EntityRenderItem entityRenderItem)
        {
            if (entityRenderItem.FIELDS.Count > 1)
            {
                return new TitleFileAttachmentsView(entityRenderItem);
            }
            else
            {
                //single file
                return CreateLookupRenderType(entityRenderItem);
            }
        }

        /// <summary>
        /// Returns true with an ErrorView whose text is the field's STRING_VALUE when the field
        /// type maps to UNHANDLED; otherwise it returns false and the out value is null.
        /// </summary>
        private bool CheckErrorFieldType(EntityField detailField, out EntityRenderItemView detailView)
        {
            detailView = null;
            if (detailField.FIELD_TYPE.ToFieldType() == FieldType.UNHANDLED)
            {
                detailView = new ErrorView
                {
                    Error = detailField.STRING_VALUE
                };

                return true;
            }

            return false;
        }

        /// <summary>
        /// The same first-field string is used for both display and dialing, and RecordTitle is
        /// passed so the phone view can name the record.
        /// </summary>
        private EntityRenderItemView CreatePhoneRenderType(EntityRenderItem entityRenderItem)
        {
            return new TitlePhoneView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                ImageSource = TintedImageSource.FromFile(IsAndroid ? "ic_phone_blue" : "phone.png", PresentationTheme.CustomAppTheme.TextColorSecondary),
                Value = entityRenderItem.FIELDS.First().STRING_VALUE,
                PhoneNumberForDialing = entityRenderItem.FIELDS.First().STRING_VALUE,
                RecordTitle = RecordTitle
            };
        }

        /// <summary>
        /// Tags are shown without a title, and a null STRING_VALUES is passed to the view as is.
        /// </summary>
        private EntityRenderItemView CreateTagRenderType(EntityRenderItem entityRenderItem)
        {
            EntityField entityField = entityRenderItem.FIELDS.First();

            return new TitleTagsView
            {
                Tags = entityField.STRING_VALUES,
                AutomationId = AutomationIds.DetailField(entityField.FIELD_ID)
            };
        }

        /// <summary>
        /// The raw string is shown as the URL without any normalization.
        /// </summary>
        private EntityRenderItemView CreateWebsiteRenderType(EntityRenderItem entityRenderItem)
        {
            EntityField entityField = entityRenderItem.FIELDS.First();
            string url = entityField.STRING_VALUE;
            return new TitleWebsiteView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                Value = url,
                ImageSource = TintedImageSource.FromFile(IsAndroid ? "ic_web_blue" : "website.png", PresentationTheme.CustomAppTheme.TextColorSecondary),
                AutomationId = AutomationIds.DetailField(entityField.FIELD_ID)
            };
        }

        /// <summary>
        /// When linkifying succeeds, the HTML is written back into the field's STRING_VALUE before
        /// CreateRedactorRenderType runs, because that builder reads the value from the field. The
        /// render item model is changed as a result.
        /// </summary>
        private EntityRenderItemView CreateHyperlinkTextRenderType(EntityRenderItem entityRenderItem)
        {
            EntityField entityField = entityRenderItem.FIELDS.First();

            if (entityField.STRING_VALUE != null && entityField.STRING_VALUE.TryLinkifyText(out string htmlFormatedList))
            {
                entityField.STRING_VALUE = htmlFormatedList;
                return CreateRedactorRenderType(entityRenderItem);
            }

            return CreateTextRenderType(entityRenderItem);
        }

        /// <summary>
        /// Formats the first field according to its FIELD_TYPE. A FIELD_TYPE that does not parse
        /// leaves the value as an empty string.
        /// </summary>
        private EntityRenderItemView CreateTextRenderType(EntityRenderItem entityRenderItem)
        {
            EntityField entityField = entityRenderItem.FIELDS.First();
            string entityFieldStringValue = string.Empty;
            var fieldType = FieldType.UNHANDLED;

            // Unlike the render type parse, this one is case-sensitive, so "date" fails and yields
            // an empty value; a null FIELD_TYPE fails as well.
            if (Enum.TryParse(entityField.FIELD_TYPE, out fieldType))
            {
                switch (fieldType)
                {
                    case FieldType.DATE:
                        // A null date gives a null value rather than an empty string.
                        entityFieldStringValue = entityField.DATE_VALUE?.ToDetailDateString();
                        break;
                    case FieldType.DATETIME:
                        // All-day status is decided from the whole render item, so the date field
                        // is shown without a time when the item is all-day.
                        if (AllDayDateFieldsCoordinator.IsAllDay(entityRenderItem))
                        {
                            entityFieldStringValue = AllDayDateFieldsCoordinator.CreateDetailValue(entityField);
                        }
                        else
                        {
                            // Timed values are converted with ToLocalTime before formatting, and a
                            // null date gives an empty string.
                            entityFieldStringValue = entityField.DATE_VALUE == null ? string.Empty : entityField.DATE_VALUE.Value.ToLocalTime().ToDetailDateTimeString();
                        }

                        break;
                    case FieldType.NUMERIC:
                    case FieldType.PERCENTAGE:
                        entityFieldStringValue = GetNumericValueString(entityField);
                        break;
                    default:
                        // Interpolating a null STRING_VALUE yields an empty string.
                        entityFieldStringValue = $"{entityField.STRING_VALUE}" ?? string.Empty;
                        break;
                }
            }

            return CreateTextRenderType(entityRenderItem.RENDER_ITEM_LABEL, entityFieldStringValue, entityField.FIELD_ID);
        }

        /// <summary>
        /// The recipients come from the field's JSON. A null JSON gives an empty list, and
        /// malformed JSON makes JsonConvert throw out of this method.
        /// </summary>
        private EntityRenderItemView CreateTicketCcBccRenderType(EntityRenderItem entityRenderItem)
        {
            EntityField entityField = entityRenderItem.FIELDS.First();
            var emailRecipients = JsonConvert.DeserializeObject<List<EmailRecipient>>(entityField.JSON ?? "[]");

            return new TitleTicketCcBccView
            {
                Title = entityRenderItem.RENDER_ITEM_LABEL,
                EmailRecipients = emailRecipients,
                AutomationId = AutomationIds.DetailField(entityField.FIELD_ID)
            };
        }

        /// <summary>
        /// Uses the server-formatted string first. Otherwise it falls back to
        /// DECIMAL_VALUE.ToString() in the current culture, so 12.5 may show as "12,5" in some
        /// locales, and it returns null when both are missing.
        /// </summary>
        private string GetNumericValueString(EntityField entityField)
        {
            // if string is empty but underlying decimal value is not, then return string of decimal value
            if (!string.IsNullOrEmpty(entityField.STRING_VALUE))
            {
                return entityField.STRING_VALUE;
            }

            return entityField.DECIMAL_VALUE == null ? null : entityField.DECIMAL_VALUE.Value.ToString();
        }

        /// <summary>
        /// Shared final step for plain values; the field id doubles as the automation id so UI
        /// tests can find the row.
        /// </summary>
        private EntityRenderItemView CreateTextRenderType(string title, string value, string automationId)
        {
            return new TitleValueView
            {
                Title = title,
                Value = value,
                AutomationId = AutomationIds.DetailField(automationId)
            };
        }
    }
}
