/*
 * Maps a FullObjectType to what the Xamarin.Forms screens show for it: labels, detail tabs, icons
 * and avatars, list screen features, separators, user actions and analytics names. Most members
 * forward to or switch on the ObjectType enum value. Labels and the fallback icon come from
 * per-object permissions looked up by ObjectName, so objects without a built-in icon can still get
 * one. Icon and avatar methods pick Android drawable names or .png file names through IsAndroid
 * and return null for types they do not cover. No fields are kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorvoNo.Presentation;
using NorvoNo.Reference;
using NorvoNo.SAL.Managers;
using NorvoNo.Screens;
using Xamarin.Forms;

namespace NorvoNo
{
    public static class FullObjectTypeExtensions
    {
        public static string EmptySearchLabel(this FullObjectType fullObjectType, string pluralLabel = null, bool isGlobalSearchLabel = false)
        {
            return fullObjectType.ObjectType.EmptySearchLabel(pluralLabel, isGlobalSearchLabel);
        }

        public static string EmptyFilterLabel(this FullObjectType fullObjectType, string pluralLabel = null)
        {
            return fullObjectType.ObjectType.EmptyFilterLabel(pluralLabel);
        }

        public static string SearchHintLabel(this FullObjectType fullObjectType, string pluralLabel, bool searchInAllRecords)
        {
            return fullObjectType.ObjectType.SearchHintLabel(pluralLabel, searchInAllRecords);
        }

        /// <summary>
        /// Builds the tabs in display order: Data, then RelatedItems, then Activity. For example, a
        /// type with activities but no related items gives [Data, Activity].
        /// </summary>
        public static List<DetailTabType> ToDetailTabList(this FullObjectType fullObjectType)
        {
            // Data is added unconditionally, so the list is never empty.
            var result = new List<DetailTabType> { DetailTabType.Data };

            if (fullObjectType.ObjectType.HasRelatedItems())
                result.Add(DetailTabType.RelatedItems);

            if (fullObjectType.ObjectType.HasActivities())
                result.Add(DetailTabType.Activity);

            return result;
        }

        public static bool ShowDetailHeaderTitle(this FullObjectType fullObjectType)
        {
            return fullObjectType.ObjectType != ObjectType.Comment; // To give comment image a space.
        }

        /// <summary>
        /// The built-in icon for the enum value wins; the permissions icon is consulted only when
        /// FromObjectType returns null.
        /// </summary>
        public static ImageSource ToIconImageSource(this FullObjectType fullObjectType, Color tint)
        {
            var tintedIcon = fullObjectType.ObjectType.FromObjectType(tint);

            if (tintedIcon == null)
            {
                // The null-conditional covers a missing permissions entry, and the IsNullOrEmpty
                // check covers an entry with no icon name; either way control falls through and
                // null is returned.
                var icon = PermissionsManager.GetObjectPermissions(fullObjectType.ObjectName)?.OBJECT_ICON;
                if (!string.IsNullOrEmpty(icon))
                {
                    return SvgImageSource.FromSvgIcon(
                        icon,
                        Constants.ObjectIconSize,
                        padding: Constants.ObjectIconPadding,
                        tint: tint);
                }
            }

            // Reached either with a built-in icon or with null when neither source has one, so
            // callers must handle null.
            return tintedIcon;
        }

        /// <summary>
        /// Contact and User share the same files, and both cloud-style attachment kinds share the
        /// "file" SVG. The default null is what lets ToIconImageSource fall back to the permissions
        /// icon.
        /// </summary>
        public static ImageSource FromObjectType(this ObjectType objectType, Color tint)
        {
            switch (objectType)
            {
                case ObjectType.Contact:
                    return TintedImageSource.FromFile(IsAndroid ? "ic_contacts_blue" : "Contactblue.png", tint);

                case ObjectType.Lead:
                    return TintedImageSource.FromFile(IsAndroid ? "leads_blue" : "LeadsBlue.png", tint);

                case ObjectType.Organisation:
                    return TintedImageSource.FromFile(IsAndroid ? "ic_org_blue" : "Organizationblue.png", tint);

                case ObjectType.Opportunity:
                    return TintedImageSource.FromFile(IsAndroid ? "ic_opps_blue" : "Opportunityblue.png", tint);

                case ObjectType.Project:
                    return TintedImageSource.FromFile(IsAndroid ? "ic_proj_blue" : "Projectblue.png", tint);

                case ObjectType.Task:
                    return TintedImageSource.FromFile(IsAndroid ? "btn_check_on_holo_light" : "Taskblue.png", tint);

                case ObjectType.Email:
                    return TintedImageSource.FromFile(IsAndroid ? "ic_emails_blue" : "Emailblue.png", tint);

                case ObjectType.Event:
                    return TintedImageSource.FromFile(IsAndroid ? "ic_action_event_note" : "EventBlue.png", tint);

                case ObjectType.User:
                    return TintedImageSource.FromFile(IsAndroid ? "ic_contacts_blue" : "Contactblue.png", tint);

                case ObjectType.Note:
                    return TintedImageSource.FromFile(IsAndroid ? "notes" : "note.png", tint);

                case ObjectType.FileAttachment:
                    return TintedImageSource.FromFile(IsAndroid ? "files" : "file.png", tint);

                case ObjectType.GoogleDriveFileAttachment:
                case ObjectType.CloudFileAttachment:
                    return SvgImageSource.FromSvgIcon("file", Constants.ObjectIconSize, padding: Constants.ObjectIconPadding, tint: tint);

                case ObjectType.Comment:
                    return SvgImageSource.FromSvgIcon("comment-text-outline", Constants.ObjectIconSize, padding: Constants.ObjectIconPadding);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Larger detail-screen avatars, separate from the list icons above. Lead uses the same
        /// file on both platforms, and Task, Email and Note are drawn from SVG at fixed render
        /// sizes.
        /// </summary>
        public static ImageSource ToDefaultAvatarImageSource(this FullObjectType fullObjectType, Color tint)
        {
            switch (fullObjectType.ObjectType)
            {
                case ObjectType.Contact:
                    return TintedImageSource.FromFile(IsAndroid ? "contact" : "ContactLogo.png", tint);

                case ObjectType.Lead:
                    return TintedImageSource.FromFile("lead_details.png", tint);

                case ObjectType.Task:
                    // 40 by 40; Email below uses 50 by 40 and Note 40 by 50.
                    return SvgImageSource.FromSvgFile(
                        "detail_task_unchecked.svg",
                        tint: tint,
                        renderSize: new Size(40, 40));

                case ObjectType.Project:
                    return TintedImageSource.FromFile(IsAndroid ? "projects" : "ProjectLogo.png", tint);

                case ObjectType.Email:
                    return SvgImageSource.FromSvgFile(
                        "detail_email.svg",
                        tint: tint,
                        renderSize: new Size(50, 40));

                case ObjectType.Organisation:
                    return TintedImageSource.FromFile(IsAndroid ? "organisation" : "OrgLogo.png", tint);

                case ObjectType.Opportunity:
                    return TintedImageSource.FromFile(IsAndroid ? "opportunity" : "OpportunityLogo.png", tint);

                case ObjectType.Event:
                    return TintedImageSource.FromFile(IsAndroid ? "ic_action_event_note" : "CalLogo.png", tint);

                case ObjectType.Note:
                    return SvgImageSource.FromSvgFile(
                        "detail_note.svg",
                        tint: tint,
                        renderSize: new Size(40, 50));

                case ObjectType.Comment:
                    return TintedImageSource.FromFile(IsAndroid ? "ic_grey_chat" : "Commentblue.png", tint);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Checked on every call; other platforms get names with a .png extension.
        /// </summary>
        static bool IsAndroid
        {
            get { return Device.RuntimePlatform == Device.Android; }
        }

        public static UserActionProvider ToUserActionProvider(this FullObjectType fullObjectType)
        {
            return fullObjectType.ObjectType.ToUserActionProvider();
        }

        public static IImageResourceId ToReferenceEntityImageResourceId(this FullObjectType fullObjectType)
        {
            return fullObjectType.ObjectType.ToReferenceEntityImageResourceId();
        }

        /// <summary>
        /// Only these five types are treated as having a round avatar.
        /// </summary>
        public static bool HasRoundAvatar(this FullObjectType fullObjectType)
        {
            return fullObjectType.ObjectType == ObjectType.Contact
                || fullObjectType.ObjectType == ObjectType.Lead
                || fullObjectType.ObjectType == ObjectType.Opportunity
                || fullObjectType.ObjectType == ObjectType.Organisation
                || fullObjectType.ObjectType == ObjectType.Project;
        }

        /// <summary>
        /// Defaults to Search, Filter and NewViaPlusButton. Quotation gives Search and Filter; Task
        /// gives all three plus CompactList; any other type gives the three defaults.
        /// </summary>
        public static ListScreenFeature ToMainListScreenFeature(this FullObjectType fullObjectType)
        {
            ListScreenFeature result = ListScreenFeature.Search | ListScreenFeature.Filter | ListScreenFeature.NewViaPlusButton;

            // Compared case-insensitively on ObjectName, so "quotation" matches too.
            if (String.Equals(fullObjectType.ObjectName, "Quotation", StringComparison.OrdinalIgnoreCase))
            {
                // XOR clears the flag here because it was always set on the line above.
                result ^= ListScreenFeature.NewViaPlusButton;
            }
            else if (fullObjectType.ObjectType == ObjectType.Task)
            {
                // Task list screen is more info oriented, show due date, overdue etc.
                result |= ListScreenFeature.CompactList;
            }

            return result;
        }

        /// <summary>
        /// Starts from None and adds only what the caller allows. For example, a Contact with all
        /// three flags true gets NewViaPlusButton, NewViaListCell and Search, while a
        /// PricebookEntry with the same flags gets only Search.
        /// </summary>
        public static ListScreenFeature ToPickerListScreenFeature(
            this FullObjectType fullObjectType,
            bool canAddNewViaPlusButton,
            bool canAddNewViaListCell,
            bool canSearch)
        {
            ListScreenFeature result = ListScreenFeature.None;

            // Quotation and PricebookEntry never get either New flag, whatever the caller passes.
            if (!String.Equals(fullObjectType.ObjectName, "Quotation", StringComparison.OrdinalIgnoreCase)
                && !String.Equals(fullObjectType.ObjectName, "PricebookEntry", StringComparison.OrdinalIgnoreCase))
            {
                if (canAddNewViaPlusButton)
                    result |= ListScreenFeature.NewViaPlusButton;
                if (canAddNewViaListCell)
                    result |= ListScreenFeature.NewViaListCell;
            }

            // Search is independent of the object name check.
            if (canSearch)
                result |= ListScreenFeature.Search;

            return result;
        }

        public static SeparatorVisibility ToSeparatorVisibility(this FullObjectType fullObjectType)
        {
            // Only Event lists hide separators.
            if (fullObjectType.ObjectType == ObjectType.Event)
                return SeparatorVisibility.None;
            
            return SeparatorVisibility.Default;
        }

        public static string ToSingularLabel(this FullObjectType fullObjectType)
        {
            // Falls through in order: the permissions singular label, then the enum-derived text,
            // then an empty string, so the result is never null.
            return PermissionsManager.GetObjectPermissions(fullObjectType.ObjectName)?.OBJECT_SINGULAR_LABEL
                ?? fullObjectType.ObjectType.ObjectTypeToString(false) ?? String.Empty;
        }

        public static string ToPluralLabel(this FullObjectType fullObjectType)
        {
            // Same chain as the singular label, with the enum flag set to true.
            return PermissionsManager.GetObjectPermissions(fullObjectType.ObjectName)?.OBJECT_PLURAL_LABEL
                ?? fullObjectType.ObjectType.ObjectTypeToString(true) ?? String.Empty;
        }

        public static string ToIconName(this FullObjectType fullObjectType)
        {
            // Empty rather than null when there is no permissions entry or no icon.
            return PermissionsManager.GetObjectPermissions(fullObjectType.ObjectName)?.OBJECT_ICON ?? String.Empty;
        }

        /// <summary>
        /// The enum member name is built from the type and the CRUD kind, for example
        /// "Organization_" followed by the crudType name.
        /// </summary>
        public static UserAction ToCrudUserAction(this FullObjectType fullObjectType, CrudType crudType)
        {
            // Organisation is spelled "Organization" here so the built name matches the UserAction
            // member.
            string userActionProvider = fullObjectType.ObjectType == ObjectType.Organisation ? "Organization" : fullObjectType.ObjectType.ToString();

            if (Enum.TryParse(String.Format("{0}_{1}", userActionProvider, crudType), out UserAction result))
                return result;

            // Any combination with no matching UserAction member maps to Unknown instead of
            // throwing.
            return UserAction.Unknown;
        }

        /// <summary>
        /// For ObjectName "Invoice__c" and suffix "Open" this gives "Custom_Open"; for "Contact"
        /// and suffix "Open" it gives "Contact_Open".
        /// </summary>
        public static string ToAnalyticsName(this FullObjectType fullObjectType, string suffix)
        {
            // Replace name with "Custom" for non-standard CustomObject__c types
            string mainPart = fullObjectType.ObjectName.Contains("__c", StringComparison.OrdinalIgnoreCase) ? "Custom" : fullObjectType.ObjectName;
            // A null or empty suffix returns the name alone, with no trailing underscore.
            if (String.IsNullOrEmpty(suffix))
                return mainPart;

            return mainPart + "_" + suffix;
        }

        public static bool HasListAvatar(this FullObjectType fullObjectType)
        {
            // The negation of IsCustomObjectName on ObjectName.
            return !fullObjectType.ObjectName.IsCustomObjectName();
        }

        public static bool BoldFirstWord(this FullObjectType fullObjectType)
        {
            // True only for Contact and Lead.
            return fullObjectType.ObjectType == ObjectType.Contact || fullObjectType.ObjectType == ObjectType.Lead;
        }
    }
}
