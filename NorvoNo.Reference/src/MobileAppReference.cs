/*
 * Adds extension methods that hold the app's fixed reference rules. For ObjectType they decide
 * cascade deletion, link classification and editability, which types count as files, and which
 * title-card automation id a type uses. Smaller helpers join strings into a CSV line, parse enum
 * names, and turn a SortOrder into parameter text. UITestUser values map to fixed account details
 * through two private dictionaries that nothing here writes to. The methods keep no other state,
 * so the order of calls does not matter. Several lookups throw NotImplementedException instead of
 * returning a default when an input has no mapping, so any new enum value must be added to these
 * tables first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo.Reference
{
    /// <summary>
    /// Rules keyed on ObjectType; each method only compares against fixed enum members and has no
    /// side effects.
    /// </summary>
    public static class ReferenceObjectTypeExtensions
    {
        /// <summary>
        /// Returns true only for Note, Comment and Milestone; every other type returns false,
        /// including the file types.
        /// </summary>
        public static bool DeletesWithParent(this ObjectType objectType) =>
            objectType == ObjectType.Note ||
            objectType == ObjectType.Comment ||
            objectType == ObjectType.Milestone;

        /// <summary>
        /// Runs every if block in order with no early return, so a later match overwrites an
        /// earlier one. For example, Contact with Contact first gets Standard, then the Homogenous
        /// block below replaces it. Opportunity with Opportunity has no such override and stays
        /// Standard.
        /// </summary>
        public static LinkClassification GetLinkClassification(this ObjectType objectType, ObjectType linkObjectType)
        {
            // Nullable so that the final check can tell "no rule matched" apart from a real
            // classification.
            LinkClassification? linkClassification = null;

            if (objectType == ObjectType.Contact &&
                (linkObjectType == ObjectType.Organisation ||
                 linkObjectType == ObjectType.Contact ||
                 linkObjectType == ObjectType.Opportunity ||
                 linkObjectType == ObjectType.Project))
            {
                linkClassification = LinkClassification.Standard;
            }

            if (objectType == ObjectType.Organisation &&
                (linkObjectType == ObjectType.Contact ||
                 linkObjectType == ObjectType.Organisation ||
                 linkObjectType == ObjectType.Opportunity ||
                 linkObjectType == ObjectType.Project))
            {
                linkClassification = LinkClassification.Standard;
            }

            if (objectType == ObjectType.Opportunity &&
                (linkObjectType == ObjectType.Opportunity ||
                 linkObjectType == ObjectType.Organisation ||
                 linkObjectType == ObjectType.Project ||
                 linkObjectType == ObjectType.Contact))
            {
                linkClassification = LinkClassification.Standard;
            }

            if (objectType == ObjectType.Project &&
                (linkObjectType == ObjectType.Opportunity ||
                 linkObjectType == ObjectType.Organisation ||
                 linkObjectType == ObjectType.Project ||
                 linkObjectType == ObjectType.Contact))
            {
                linkClassification = LinkClassification.Standard;
            }

            // Any of the four record types linked to an Email, Task, Note or Event is a related
            // item rather than a standard link.
            if ((objectType == ObjectType.Contact ||
                 objectType == ObjectType.Organisation ||
                 objectType == ObjectType.Opportunity ||
                 objectType == ObjectType.Project) &&
                (linkObjectType == ObjectType.Email ||
                 linkObjectType == ObjectType.Task ||
                 linkObjectType == ObjectType.Note ||
                 linkObjectType == ObjectType.Event))
            {
                linkClassification = LinkClassification.RelatedItem;
            }

            // Only Contact–Contact and Organisation–Organisation become Homogenous; Opportunity
            // and Project self-links keep Standard.
            if (objectType == ObjectType.Contact && linkObjectType == ObjectType.Contact)
            {
                linkClassification = LinkClassification.Homogenous;
            }

            if (objectType == ObjectType.Organisation && linkObjectType == ObjectType.Organisation)
            {
                linkClassification = LinkClassification.Homogenous;
            }

            // When the source itself is Email, Task, Note or Event, the result is RelatedItem
            // whatever linkObjectType is, and this block overrides anything set above.
            if (objectType == ObjectType.Email ||
                objectType == ObjectType.Task ||
                objectType == ObjectType.Note ||
                objectType == ObjectType.Event)
            {
                linkClassification = LinkClassification.RelatedItem;
            }

            // Any pair not covered above reaches this throw instead of getting a default, e.g.
            // Contact with Lead, or Lead with any type.
            if (linkClassification == null)
            {
                throw new NotImplementedException();
            }

            return linkClassification.Value;
        }


        // Editing of Standard and Homogenous links is allowed.
        public static bool GetIsLinkEditable(this ObjectType objectType, ObjectType linkObjectType)
        {
            // Pairs that GetLinkClassification cannot classify make this throw as well.
            // RelatedItem pairs such as Contact with Email return false.
            var linkClassification = objectType.GetLinkClassification(linkObjectType);
            return linkClassification == LinkClassification.Homogenous || linkClassification == LinkClassification.Standard;
        }


        /// <summary>
        /// Explicit cases are checked first; only types without a case of their own fall through to
        /// the file check in default.
        /// </summary>
        public static string ToTitleCardAutomationId(this ObjectType objectType)
        {
            switch (objectType)
            {
                case ObjectType.Comment:
                    return AutomationIds.TitleCard_Comments;

                case ObjectType.Contact:
                    return AutomationIds.TitleCard_Contacts;

                case ObjectType.Email:
                    return AutomationIds.TitleCard_Emails;

                case ObjectType.Event:
                    return AutomationIds.TitleCard_Events;

                case ObjectType.Lead:
                    return AutomationIds.TitleCard_Leads;

                case ObjectType.Note:
                    return AutomationIds.TitleCard_Notes;

                case ObjectType.Opportunity:
                    return AutomationIds.TitleCard_Opportunities;

                case ObjectType.Organisation:
                    return AutomationIds.TitleCard_Organisations;

                case ObjectType.Project:
                    return AutomationIds.TitleCard_Projects;

                case ObjectType.Task:
                    return AutomationIds.TitleCard_Tasks;

                case ObjectType.Entity:
                    return AutomationIds.TitleCard_CustomObjects;

                // File, Link and XeroDocument share the attachments id. A type with neither a case
                // nor file status throws; Milestone is one such type.
                default:

                    if (objectType.IsFile())
                    {
                        return AutomationIds.TitleCard_Attachments;
                    }

                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Exactly three members count as files, and this check also decides which types reach the
        /// attachments branch in ToTitleCardAutomationId.
        /// </summary>
        public static bool IsFile(this ObjectType objectType) =>
            objectType == ObjectType.File ||
            objectType == ObjectType.Link ||
            objectType == ObjectType.XeroDocument;
        /// <summary>
        /// Checks if the parent ObjectType email or note type is linked to child type Task.
        /// </summary>
        /// <param name="parentObjectType">parent ObjectType</param>
        /// <param name="childObjectType">child ObjectType</param>
        public static bool IsParentEmailOrNoteLinkedToChildTask
            (this ObjectType parentObjectType, ObjectType childObjectType) =>
            (parentObjectType == ObjectType.Email || parentObjectType == ObjectType.Note) && childObjectType == ObjectType.Task;
    }

    /// <summary>
    /// Small helpers on strings and string sequences; neither helper throws on null input.
    /// </summary>
    public static class ReferenceStringExtensions
    {
        /// <summary>
        /// A null list is treated as empty, so the result is an empty string rather than an
        /// exception. Example: {"a","b"} gives "a,b", or "a, b" when withSpaceForReadability is
        /// true.
        /// </summary>
        public static string ToCSV(this IEnumerable<string> list, bool withSpaceForReadability = false) => 
            withSpaceForReadability ?
                string.Join(", ", list ?? Enumerable.Empty<string>()) :
                string.Join(",", list ?? Enumerable.Empty<string>());

        /// <summary>
        /// Parsing ignores case, and a null, empty or unparseable name falls back to defaultValue.
        /// Enum.TryParse also accepts numeric text, so "7" yields (T)7 even when no member has that
        /// value.
        /// </summary>
        public static T ParseEnum<T>(this string name, T defaultValue) where T : struct =>
            string.IsNullOrEmpty(name) || !Enum.TryParse(name, true, out T value) ? defaultValue : value;
    }

    public static class SortOrderExtensions
    {
        /// <summary>
        /// Ascending gives "asc" and Descending gives "desc"; any other value returns null, which
        /// callers must handle before building a parameter.
        /// </summary>
        public static string ToParameterString(this SortOrder sortOrder)
        {
            switch (sortOrder)
            {
                case SortOrder.Ascending:
                    return "asc";

                case SortOrder.Descending:
                    return "desc";

                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Maps test accounts to their fixed details through the two private dictionaries below.
    /// uiTestUserInfos covers every user that ToUITestUser can return, while uiTestUserKnownIds
    /// covers fewer users.
    /// </summary>
    public static class UITestUserExtensions
    {
        /// <summary>
        /// Only users present in uiTestUserInfos resolve; any other value throws
        /// NotImplementedException instead of returning null.
        /// </summary>
        public static UITestUserInfo ToUITestUserInfo(this UITestUser uiTestUser)
        {
            if (uiTestUserInfos.TryGetValue(uiTestUser, out UITestUserInfo uiTestUserInfo))
            {
                return uiTestUserInfo;
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Reverse lookup from an API key to the test user whose info carries that Guid; returns
        /// null when nothing matches.
        /// </summary>
        public static UITestUser? ToUITestUser(this Guid apiKey)
        {
            // The empty Guid returns null at once, without scanning the table.
            if (apiKey == Guid.Empty)
            {
                return null;
            }

            // The query is deferred, so Any and Single below each enumerate the dictionary again.
            var query = uiTestUserInfos.Where(x => x.Value.Guid == apiKey);

            if (query.Any())
            {
                // Single throws if two entries carry the same Guid, so keys in the table must stay
                // unique; when nothing matches, execution skips here and returns null below.
                return query.Single().Key;
            }

            return null;
        }

        /// <summary>
        /// Unlike ToUITestUserInfo, this looks up the smaller uiTestUserKnownIds table, so a user
        /// can have info but no known ids.
        /// </summary>
        public static KnownIds ToKnownIds(this UITestUser uiTestUser)
        {
            if (uiTestUserKnownIds.TryGetValue(uiTestUser, out KnownIds knownIds))
            {
                return knownIds;
            }

            // Only AlrivanTest and Simple have known ids; any other user throws here.
            throw new NotImplementedException($"{uiTestUser} has no known ids");
        }

        // Dictionary {UITestUser}>{UITestUserInfo}, e.g. {AlrivanTest}>{{GUID}, 12345, 678}
        private static Dictionary<UITestUser, UITestUserInfo> uiTestUserInfos = new Dictionary<UITestUser, UITestUserInfo>
        {
            // Alrivan Test
            {
                UITestUser.AlrivanTest,
                new UITestUserInfo(apiKey: "00000000-0000-0000-0000-000000000001", userId: 1691449, organisationId: 944227, name: "Test Mobile")
            },
            // Mobile Simple
            {
                UITestUser.Simple,
                new UITestUserInfo(apiKey: "00000000-0000-0000-0000-000000000002", userId: 1346590, organisationId: 794724, name: "Test Mobile")
            },
            // Mobile Simple2
            {
                UITestUser.Simple2,
                new UITestUserInfo(apiKey: "00000000-0000-0000-0000-000000000003", userId: 1346693, organisationId: 794724, name: "Test Mobile2")
            },
            // Mobile Advanced
            {
                UITestUser.Advanced,
                new UITestUserInfo(apiKey: "00000000-0000-0000-0000-000000000004", userId: 1346609, organisationId: 795516, name: "Test Mobile")
            },
            // Mobile Custom Layout Demo
            {
                UITestUser.CustomLayoutDefault,
                new UITestUserInfo(apiKey: "00000000-0000-0000-0000-000000000005", userId: 1631246, organisationId: 795516, name: "Test Mobile Custom Layout Default")
            },
            // Mobile Dynamic Layout Demo
            {
                UITestUser.DynamicLayouts,
                new UITestUserInfo(apiKey: "00000000-0000-0000-0000-000000000006", userId: 1632325, organisationId: 795516, name: "Test Mobile Dynamic Layout")
            },
            // Mobile Simple3 Trial Expired
            {
                UITestUser.TrialExpired,
                new UITestUserInfo(apiKey: "00000000-0000-0000-0000-000000000007", userId: 1692951, organisationId: 983900, name: "Test Mobile Trial Expired")
            },
        };

        // Dictionary {UITestUser}>{KnownIds}, e.g. {AlrivanTest}>{NotConfigurablePipeline, FirstStageOfNotConfigurablePipeline}

        private static Dictionary<UITestUser, KnownIds> uiTestUserKnownIds = new Dictionary<UITestUser, KnownIds>
        {
            // Alrivan Test
            {
                UITestUser.AlrivanTest,                
                new KnownIds
                {
                    NotConfigurablePipeline = 589199,
                    FirstStageOfNotConfigurablePipeline = 2234113,
                }
            },
            // Mobile Simple
            {
                UITestUser.Simple,
                new KnownIds
                {
                    NotConfigurablePipeline = 326645,
                    FirstStageOfNotConfigurablePipeline = 1052314
                }
            },
        };
    }
}
