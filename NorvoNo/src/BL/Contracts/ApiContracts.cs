/*
 * Interfaces that each declare a small group of uppercase-named properties: ownership, visibility,
 * custom fields, tags, pipeline position, sync dates and similar. Code can use them to read or set
 * that group on any entity without knowing its concrete type. Several are generic over a list's
 * item type and constrain it. No state is shared and no call order is needed.
 */
namespace NorvoNo.BL.Contracts
{
    public interface IAdvancedSecurable
    {
        bool CAN_EDIT { get; set; }
        bool CAN_DELETE { get; set; }
    }

    public interface IBulkObjectParent
    {
        BulkObject BULK_OBJECT { get; set; }
    }

    public interface IBusinessEntity
    {
        /// <summary>
        /// Not nullable, unlike most IDs in this file, so an unset value reads 0 rather than null.
        /// </summary>
        long ID { get; set; }
    }

    public interface ICreatedBy
    {
        System.Nullable<int> CREATED_USER_ID { get; set; }
    }

    public interface ICustomFieldsParent
    {
        System.Collections.Generic.List<Field> CUSTOMFIELDS { get; set; }
        System.Collections.Generic.List<LookupEntityFieldDefinition> CUSTOMFIELDS_METADATA { get; set; }
    }

    public interface IDateActivity
    {
        System.Nullable<System.DateTime> LAST_ACTIVITY_DATE_UTC { get; set; }
        System.Nullable<System.DateTime> NEXT_ACTIVITY_DATE_UTC { get; set; }
    }

    public interface IEntityId
    {
        long EntityId { get; set; }
        /// <summary>
        /// Has only a getter, so only EntityId can be assigned through this interface; each
        /// implementer supplies the text form itself.
        /// </summary>
        string EntityTextId { get; }
    }

    public interface IEntityWithAvatar
    {
        string IMAGE_URL { get; set; }
    }

    /// <summary>
    /// T must be a reference type with an ID, so the wrapped entity always exposes ID alongside its
    /// BULK_OBJECT.
    /// </summary>
    public interface IEntityWithBulkObject<T> : IBulkObjectParent where T : class, IBusinessEntity
    {
        T Entity { get; set; }
    }

    public interface IFieldMeta
    {
        string CUSTOM_FIELD_ID { get; }
        string FIELD_FOR { get; }
    }

    public interface IFollowable
    {
        System.Nullable<long> FOLLOW_ID { get; set; }
    }

    /// <summary>
    /// Extends IBusinessEntity, so any syncable entity also carries an ID with its related data and
    /// last full sync time.
    /// </summary>
    public interface IFullSyncableEntity : IBusinessEntity
    {
        Related RELATED { get; set; }
        System.Nullable<System.DateTime> LAST_FULL_SYNC_DATE_UTC { get; set; }
    }

    /// <summary>
    /// T must both derive from BusinessEntityBase and implement IHomogenousLink.
    /// </summary>
    public interface IHomogenousLinksParent<T> where T : BusinessEntityBase, IHomogenousLink
    {
        System.Collections.Generic.List<T> HomogenousLinks { get; set; }
    }

    public interface IOwnable
    {
        int OWNER_USER_ID { get; set; }
    }

    public interface IPipelineSubject
    {
        System.Nullable<long> PIPELINE_ID { get; set; }
        System.Nullable<long> STAGE_ID { get; set; }
    }
    
    public interface IRecordListWithRelated<T>
    {
        System.Collections.Generic.List<T> Records { get; }

        Related Related { get; }
    }

    /// <summary>
    /// Extends the non-generic IRelatedItemLinksParent and adds a list typed by T.
    /// </summary>
    public interface IRelatedItemLinksParent<T> : IRelatedItemLinksParent where T : IRelatedItemLink
    {
        System.Collections.Generic.List<T> RelatedItemLinks { get; set; }
    }

    public interface IRememberDatesParent<T> where T : IRememberDate
    {
        System.Collections.Generic.List<T> DATES { get; set; }
    }

    public interface ISecurable
    {
        string VISIBLE_TO { get; set; }
        System.Nullable<long> VISIBLE_TEAM_ID { get; set; }
        string VISIBLE_USER_IDS { get; set; }
    }

    public interface IStandardLinksParent
    {
        System.Collections.Generic.List<Link> LINKS { get; set; }
    }
}
