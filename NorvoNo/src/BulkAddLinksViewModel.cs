using System.Collections.Generic;
using NorvoNo.BL;

namespace NorvoNo
{
    /// <summary>
    /// One link, to the record picked on the page, added to every record in Ids.
    /// </summary>
    public class BulkAddLinksViewModel
    {
        public IEnumerable<long> Ids { get; set; }
        public FullObjectType FullObjectType { get; set; }
        public string Title => ResourceName.AddLink.ToLocalized();

        public string AddLinkObjectName { get; set; }
        public long? AddLinkId { get; set; }
        public string AddLinkName { get; set; }
        public RelationshipItemViewModel AddLinkRelationship { get; set; }
        public string AddLinkRole { get; set; }
        public string AddLinkDetails { get; set; }

        /// <summary>
        /// A link can be saved once a record to link to is picked.
        /// </summary>
        public bool CanSave => AddLinkId != null;

        public static BulkAddLinksViewModel Create(FullObjectType fullObjectType, List<long> ids)
        {
            return new BulkAddLinksViewModel() { FullObjectType = fullObjectType, Ids = ids };
        }

        public RequestResult Save()
        {
            return Glider.API.SaveBulkAddLinks(AlrivanServices.UserSettings.ApiKey, FullObjectType, Ids, new BulkEditFieldAddLink
            {
                OBJECT_NAME = AddLinkObjectName,
                RELATIONSHIP_ID = AddLinkRelationship?.Relationship?.RELATIONSHIP_ID,
                DIRECTION = AddLinkRelationship?.RelationshipDirection.ToString().ToLower(),
                ENTITY_ID = AddLinkId.Value,
                ROLE = AddLinkRole,
                DETAILS = AddLinkDetails
            });
        }
    }
}
