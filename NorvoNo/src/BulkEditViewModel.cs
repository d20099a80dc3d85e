/*
 * Collects the bulk actions a user turns on for a set of records of one object type, and submits
 * them in one request. Create sets the type and ids. LoadModel fetches the BulkEdit model, whose
 * flags, tags and fields feed the Can*, ExistingTags and EntityFields properties. Save turns each
 * enabled action into an EditField keyed by a fixed id string. Until LoadModel has run, every Can*
 * flag reads false.
 */
using NorvoNo;
using NorvoNo.BL;
using NorvoNo.SAL;
using NorvoNo.Utility;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NorvoNo
{
    public class BulkEditViewModel
    {
        public IEnumerable<long> Ids { get; set; }
        public FullObjectType FullObjectType { get; set; }
        public BulkEdit Model { get; set; }
        public PermissionsInfo SelectedPermissions { get; set; } = new PermissionsInfo();

        public static BulkEditViewModel Create(FullObjectType fullObjectType, List<long> ids)
        {
            return new BulkEditViewModel() { FullObjectType = fullObjectType, Ids = ids };
        }

        /// <summary>
        /// A null Model makes each of these flags false, because comparing a null bool? with true
        /// gives false.
        /// </summary>
        public bool CanAddTags => Model?.CAN_ADD_TAGS == true;
        public bool CanAddLink => Model?.CAN_ADD_LINK == true;
        public bool CanChangePermissions => Model?.CAN_CHANGE_PERMISSIONS == true;
        public bool CanEditFields => Model?.CAN_EDIT_FIELDS == true;
        public bool CanCopyPhonesAndAddresses => Model?.CAN_COPY_PHONES_AND_ADDRESSES == true;
        public bool CanTriggerWorkflow => Model?.CAN_TRIGGER_WORKFLOW == true;
        #region Tags
        public bool AddTagsIsEnabled { get; set; }
        public List<string> TagsToAdd { get; set; }
        public bool RemoveTagsIsEnabled { get; set; }
        public List<string> TagsToRemove { get; set; }
        /// <summary>
        /// With no model loaded, this returns a new empty list on each read, so items added to that
        /// list are not kept.
        /// </summary>
        public List<string> ExistingTags => Model?.TAGS ?? new List<string>();
        #endregion Tags

        #region Link
        public bool AddLinkIsEnabled { get; set; }
        public string AddLinkObjectName { get; set; }
        public long? AddLinkId { get; set; }
        public string AddLinkName { get; set; }
        public RelationshipItemViewModel AddLinkRelationship { get; set; }
        public string AddLinkRole { get; set; }
        public string AddLinkDetails { get; set; }
        #endregion Link

        #region Permissions
        public bool ChangePermissionsIsEnabled { get; set; }
        #endregion Permissions

        #region Fields
        public bool EditFieldsIsEnabled { get; set; }

        public List<EntityField> EntityFields => Model?.FIELDS ?? new List<EntityField>();
        #endregion Fields

        #region Copy
        public bool CopyPhonesIsEnabled { get; set; }
        public bool CopyAddressesIsEnabled { get; set; }
        #endregion Copy

        #region Others
        public bool TriggerWorkflowIsEnabled { get; set; }
        public bool SendNotificationsToFollowingUsersIsEnabled { get; set; }
        #endregion Others

        /// <summary>
        /// Replaces Model with the result fetched for the current type and ids, and returns true
        /// whenever the fetch returns.
        /// </summary>
        public bool LoadModel()
        {
            Model = Glider.API.GetBulkEdit(AlrivanServices.UserSettings.ApiKey, FullObjectType, Ids);

            return true;
        }

        /// <summary>
        /// Builds the edit list in a fixed order: add tags, remove tags, link, permissions, field
        /// edit, copy phones, copy addresses, workflow, notifications. Only toggles that are on add
        /// an entry. The link, permissions and field entries also need their value to be present.
        /// </summary>
        public void Save()
        {
            var editFields = new List<EditField>();

            if (AddTagsIsEnabled)
                editFields.Add(new EditField { FIELD_ID = "BulkEditFieldId_AddTags", STRING_VALUES = TagsToAdd });

            if (RemoveTagsIsEnabled)
                editFields.Add(new EditField { FIELD_ID = "BulkEditFieldId_RemoveTags", STRING_VALUES = TagsToRemove });

            if (AddLinkIsEnabled)
            {
                // An enabled link with no target id adds nothing. The relationship direction is
                // sent as the lower-case enum name, and a null relationship leaves both the
                // direction and the relationship id null.
                if (AddLinkId != null)
                    editFields.Add(new EditField
                    {
                        FIELD_ID = "BulkEditFieldId_AddLink",
                        JSON_VALUE = Newtonsoft.Json.JsonConvert.SerializeObject(new BulkEditFieldAddLink
                        {
                            OBJECT_NAME = AddLinkObjectName,
                            RELATIONSHIP_ID = AddLinkRelationship?.Relationship?.RELATIONSHIP_ID,
                            DIRECTION = AddLinkRelationship?.RelationshipDirection.ToString().ToLower(),
                            ENTITY_ID = AddLinkId.Value,
                            ROLE = AddLinkRole,
                            DETAILS = AddLinkDetails
                        })
                    });
            }

            if (ChangePermissionsIsEnabled)
            {
                // The permission choice is serialized to JSON as the user ids converted by
                // ToIntList, plus the team id and the visibility setting.
                if (SelectedPermissions != null)
                    editFields.Add(new EditField
                    {
                        FIELD_ID = "BulkEditFieldId_ChangePermissions",
                        JSON_VALUE = Newtonsoft.Json.JsonConvert.SerializeObject(new BulkEditSimplePermissions
                        {
                            USER_IDS = SelectedPermissions.VISIBLE_USER_IDS.ToIntList(),
                            VISIBLE_TEAM_ID = SelectedPermissions.VISIBLE_TEAM_ID,
                            VISIBLE_TO = SelectedPermissions.VISIBLE_TO
                        })
                    });
            }

            if (EditFieldsIsEnabled)
            {
                // The selected field carries its own JSON, which is passed through unchanged.
                if (SelectedField != null)
                    editFields.Add(new EditField
                    {
                        FIELD_ID = "BulkEditFieldId_EditFields",
                        JSON_VALUE = SelectedField.JSON
                    });
            }

            if (CopyPhonesIsEnabled)
                editFields.Add(new EditField { FIELD_ID = "BulkEditFieldId_CopyPhones", BOOLEAN_VALUE = true });

            if (CopyAddressesIsEnabled)
                editFields.Add(new EditField { FIELD_ID = "BulkEditFieldId_CopyAddresses", BOOLEAN_VALUE = true });

            if (TriggerWorkflowIsEnabled)
                editFields.Add(new EditField { FIELD_ID = "BulkEditFieldId_TriggerWorkflow", BOOLEAN_VALUE = true });

            if (SendNotificationsToFollowingUsersIsEnabled)
                editFields.Add(new EditField { FIELD_ID = "BulkEditFieldId_SendNotificationToFollowing", BOOLEAN_VALUE = true });


            // If no toggle produced an entry, nothing is sent and a ValidationException with a
            // localized message is thrown. For example, with all toggles on but AddLinkId and
            // SelectedField null, the other seven entries are still sent.
            if (editFields.Any())
                Glider.API.SaveBulkEdit(AlrivanServices.UserSettings.ApiKey, FullObjectType, Ids, editFields);
            else
                throw new ValidationException(new List<ValidationResult> { new ValidationResult { MESSAGE = ResourceName.archie_you_need_to_select_at_least_one_bulk_action_first_before_saving.ToLocalized() } });
        }

        /// <summary>
        /// Read by Save only when EditFieldsIsEnabled is on.
        /// </summary>
        public EntityField SelectedField { get; set; }
    }
}
