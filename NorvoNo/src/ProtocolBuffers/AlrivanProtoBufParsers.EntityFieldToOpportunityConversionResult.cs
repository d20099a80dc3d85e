/*
 * Turns protocol buffer messages into business-layer objects, with one reader method per type.
 * Each reader creates an empty instance, has AlrivanProtoBufSerializer.Read fill it from the
 * shared ProtoReader using that type's field table, and for some types passes the result to an
 * InitializeApiResponse overload before returning it. Those overloads walk the graph just read.
 * They skip null children, recurse into nested objects and collections, and copy a parent's ID
 * onto its link and tag children. For some types they end by calling the entity's own
 * InitializeApiResponse method once its children are done. The readers keep no state of their own;
 * everything comes from the ProtoReader passed in.
 */
using ProtoBuf;
using NorvoNo.Glider;
using NorvoNo.BL;

namespace NorvoNo.ProtocolBuffers
{
	public static partial class AlrivanProtoBufParsers
	{
        /// <summary>
        /// Every reader in this class has this same shape: it takes a ProtoReader and returns
        /// object, so any reader can be called through one common signature whatever type it
        /// builds.
        /// </summary>
        public static object ReadSingleEntityField(ProtoBuf.ProtoReader protoReader) 
        {
            // A fresh instance is created on every call, so nothing read earlier carries over into
            // this result.
            var target = new global::NorvoNo.BL.EntityField();
            // The field table (EntityFieldFields.Value) tells the serializer which member each
            // incoming field fills; the serializer reads from the reader's current position.
            AlrivanProtoBufSerializer.Read(target, EntityFieldFields.Value, protoReader); 
            // Post-processing runs only after the whole message has been read, so it sees the
            // children as they arrived in the payload.
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Follows the single FIELD_DEFINITION child, if any; the EntityField itself is not changed
        /// here.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.EntityField x)
        {
            // A payload without a field definition leaves this member null, and the check skips
            // the recursive call instead of passing null on to the overload.
            if (x.FIELD_DEFINITION != null)
            {
                InitializeApiResponse(x.FIELD_DEFINITION);
            }

        }

        /// <summary>
        /// Reads an EntityFieldDefinition and then runs its post-processing, which only reaches
        /// into DEPENDENCY.
        /// </summary>
        public static object ReadSingleEntityFieldDefinition(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.EntityFieldDefinition();
            AlrivanProtoBufSerializer.Read(target, EntityFieldDefinitionFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// The overload is chosen by the static type of x, so only an EntityFieldDefinition, or a
        /// value typed as one, lands here.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.EntityFieldDefinition x)
        {
            // A missing dependency is simply skipped; nothing is filled in for it.
            if (x.DEPENDENCY != null)
            {
                InitializeApiResponse(x.DEPENDENCY);
            }

        }

        /// <summary>
        /// The post-processing call is kept even though the matching overload below does nothing,
        /// so every type has one and the same read path.
        /// </summary>
        public static object ReadSingleEntityFieldDependency(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.EntityFieldDependency();
            AlrivanProtoBufSerializer.Read(target, EntityFieldDependencyFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Does nothing. It still gives callers such as the EntityFieldDefinition overload an
        /// overload to resolve to when they pass a DEPENDENCY.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.EntityFieldDependency x)
        {
        }

        /// <summary>
        /// Returns the object exactly as the serializer filled it, with no post-processing step.
        /// </summary>
        public static object ReadSingleEntityFieldOptionsFilter(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.EntityFieldOptionsFilter();
            AlrivanProtoBufSerializer.Read(target, EntityFieldOptionsFilterFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Read-only path: no InitializeApiResponse step follows for this type.
        /// </summary>
        public static object ReadSingleEntityFieldSubvalue(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.EntityFieldSubvalue();
            AlrivanProtoBufSerializer.Read(target, EntityFieldSubvalueFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleEntityPricebook(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.EntityPricebook();
            AlrivanProtoBufSerializer.Read(target, EntityPricebookFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reads a render item and then passes each entry of its FIELDS collection on for
        /// post-processing.
        /// </summary>
        public static object ReadSingleEntityRenderItem(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.EntityRenderItem();
            AlrivanProtoBufSerializer.Read(target, EntityRenderItemFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Null FIELDS means the payload had no fields, and the loop is skipped. An empty
        /// collection simply loops zero times.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.EntityRenderItem x)
        {
            // Each element goes through the overload that matches its declared type. When that is
            // EntityField, the walk continues into FIELD_DEFINITION and then DEPENDENCY.
            if (x.FIELDS != null)
            {
                foreach (var e in x.FIELDS)
                {
                    InitializeApiResponse(e);
                }
            }

        }

        public static object ReadSingleEntityRenderItemDefinition(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.EntityRenderItemDefinition();
            AlrivanProtoBufSerializer.Read(target, EntityRenderItemDefinitionFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reading a section is the entry point of a nested walk: section, then each render item,
        /// then each field in it.
        /// </summary>
        public static object ReadSingleEntitySection(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.EntitySection();
            AlrivanProtoBufSerializer.Read(target, EntitySectionFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Recurses into RENDER_ITEMS one element at a time, in collection order. Nothing on the
        /// section itself is changed.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.EntitySection x)
        {
            if (x.RENDER_ITEMS != null)
            {
                foreach (var e in x.RENDER_ITEMS)
                {
                    InitializeApiResponse(e);
                }
            }

        }

        public static object ReadSingleEntitySectionDefinition(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.EntitySectionDefinition();
            AlrivanProtoBufSerializer.Read(target, EntitySectionDefinitionFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// The EntityValidation overload called here has an empty body, so the object comes back
        /// exactly as read.
        /// </summary>
        public static object ReadSingleEntityValidation(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.EntityValidation();
            AlrivanProtoBufSerializer.Read(target, EntityValidationFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Does nothing; it exists so the read path for EntityValidation resolves to an overload.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.EntityValidation x)
        {
        }

        /// <summary>
        /// Reads an Event. Its post-processing is among the fullest in this class: links, related
        /// data, layouts, custom field metadata, and finally the event's own InitializeApiResponse.
        /// </summary>
        public static object ReadSingleEvent(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.Event();
            AlrivanProtoBufSerializer.Read(target, EventFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Order matters. The link IDs are stamped and the nested objects processed before
        /// x.InitializeApiResponse() runs, so the event's own method sees children that have
        /// already been prepared.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.Event x)
        {
            // EVENTLINKS may be null when the payload had none; the check keeps the foreach from
            // dereferencing null.
            if (x.EVENTLINKS != null)
            {
                foreach (var e in x.EVENTLINKS)
                {
                    // Each link gets the parent event's ID and overwrites any value it carried.
                    // For example, an event with EVENT_ID 17 and three links ends with all three
                    // links holding 17.
                    e.EVENT_ID = x.EVENT_ID;
                }
            }
            // RELATED, EDIT_LAYOUT and DETAIL_LAYOUT are each handled only when present, through
            // the overload that matches their declared types.
            if (x.RELATED != null)
            {
                InitializeApiResponse(x.RELATED);
            }
            if (x.EDIT_LAYOUT != null)
            {
                InitializeApiResponse(x.EDIT_LAYOUT);
            }
            if (x.DETAIL_LAYOUT != null)
            {
                InitializeApiResponse(x.DETAIL_LAYOUT);
            }
            // Every metadata entry is processed separately; a null collection skips the loop.
            if (x.CUSTOMFIELDS_METADATA != null)
            {
                foreach (var e in x.CUSTOMFIELDS_METADATA)
                {
                    InitializeApiResponse(e);
                }
            }

            // This is the Event instance method, not a static overload in this class. It is called
            // last, once all children have been handled.
            x.InitializeApiResponse();
        }

        public static object ReadSingleEventLink(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.EventLink();
            AlrivanProtoBufSerializer.Read(target, EventLinkFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Plain read with no post-processing.
        /// </summary>
        public static object ReadSingleFeedback(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.Feedback();
            AlrivanProtoBufSerializer.Read(target, FeedbackFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleField(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.Field();
            AlrivanProtoBufSerializer.Read(target, FieldFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleFieldChildLayoutMetadata(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.FieldChildLayoutMetadata();
            AlrivanProtoBufSerializer.Read(target, FieldChildLayoutMetadataFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Calls an empty post-processing overload, so the object is returned as read.
        /// </summary>
        public static object ReadSingleFieldLayoutMetadata(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.FieldLayoutMetadata();
            AlrivanProtoBufSerializer.Read(target, FieldLayoutMetadataFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Does nothing. Layout properties such as EDIT_LAYOUT and DETAIL_LAYOUT on Event, Lead,
        /// Note and Opportunity are passed to whichever overload matches their declared type.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.FieldLayoutMetadata x)
        {
        }

        public static object ReadSingleFieldValue(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.FieldValue();
            AlrivanProtoBufSerializer.Read(target, FieldValueFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reads a file attachment; the post-processing that follows has no effect.
        /// </summary>
        public static object ReadSingleFileAttachment(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.FileAttachment();
            AlrivanProtoBufSerializer.Read(target, FileAttachmentFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Does nothing. MacroFields loops its FILE_ATTACHMENTS through InitializeApiResponse, and
        /// this overload gives that call somewhere to land when the elements are FileAttachment.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.FileAttachment x)
        {
        }

        public static object ReadSingleFileAttachmentUrl(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.FileAttachmentUrl();
            AlrivanProtoBufSerializer.Read(target, FileAttachmentUrlFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleFileCategory(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.FileCategory();
            AlrivanProtoBufSerializer.Read(target, FileCategoryFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reads a Filter, followed by a post-processing call whose overload is empty.
        /// </summary>
        public static object ReadSingleFilter(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.Filter();
            AlrivanProtoBufSerializer.Read(target, FilterFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Does nothing; it exists for the Filter read path.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.Filter x)
        {
        }

        public static object ReadSingleFilterField(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.FilterField();
            AlrivanProtoBufSerializer.Read(target, FilterFieldFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleFilterView(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.FilterView();
            AlrivanProtoBufSerializer.Read(target, FilterViewFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reads a FilterViewGroup. The matching overload below is empty, so the read result is
        /// returned unchanged.
        /// </summary>
        public static object ReadSingleFilterViewGroup(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.FilterViewGroup();
            AlrivanProtoBufSerializer.Read(target, FilterViewGroupFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Does nothing. FilterViewOptions passes each of its FILTER_VIEW_GROUPS through
        /// InitializeApiResponse.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.FilterViewGroup x)
        {
        }

        /// <summary>
        /// Reads filter view options and then walks their groups.
        /// </summary>
        public static object ReadSingleFilterViewOptions(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.FilterViewOptions();
            AlrivanProtoBufSerializer.Read(target, FilterViewOptionsFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Only FILTER_VIEW_GROUPS is visited, one element at a time; a null collection is skipped.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.FilterViewOptions x)
        {
            if (x.FILTER_VIEW_GROUPS != null)
            {
                foreach (var e in x.FILTER_VIEW_GROUPS)
                {
                    InitializeApiResponse(e);
                }
            }

        }

        public static object ReadSingleFollow(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.Follow();
            AlrivanProtoBufSerializer.Read(target, FollowFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleFollowStatus(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.FollowStatus();
            AlrivanProtoBufSerializer.Read(target, FollowStatusFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleGenerateMergeDocument(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.GenerateMergeDocument();
            AlrivanProtoBufSerializer.Read(target, GenerateMergeDocumentFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reads a notifications response and then processes each entry of its RELATED collection.
        /// </summary>
        public static object ReadSingleGetNotificationsResponse(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.GetNotificationsResponse();
            AlrivanProtoBufSerializer.Read(target, GetNotificationsResponseFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Here RELATED is a collection and is looped over. On Event, Lead, Note and Opportunity it
        /// is a single object passed in one call.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.GetNotificationsResponse x)
        {
            if (x.RELATED != null)
            {
                foreach (var e in x.RELATED)
                {
                    InitializeApiResponse(e);
                }
            }

        }

        public static object ReadSingleGoogleDriveFileAttachment(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.GoogleDriveFileAttachment();
            AlrivanProtoBufSerializer.Read(target, GoogleDriveFileAttachmentFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleHeaderMessage(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.HeaderMessage();
            AlrivanProtoBufSerializer.Read(target, HeaderMessageFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleIconValue(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.IconValue();
            AlrivanProtoBufSerializer.Read(target, IconValueFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleImportLimit(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.ImportLimit();
            AlrivanProtoBufSerializer.Read(target, ImportLimitFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleIncrementalUpdateStats(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.IncrementalUpdateStats();
            AlrivanProtoBufSerializer.Read(target, IncrementalUpdateStatsFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleKeyValue(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.KeyValue();
            AlrivanProtoBufSerializer.Read(target, KeyValueFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reads a Lead. Its post-processing stamps tag IDs, walks related data, custom field
        /// metadata and layouts, and finishes with the lead's own InitializeApiResponse.
        /// </summary>
        public static object ReadSingleLead(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.Lead();
            AlrivanProtoBufSerializer.Read(target, LeadFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Steps run in this fixed order: tag IDs, RELATED, CUSTOMFIELDS_METADATA, EDIT_LAYOUT,
        /// DETAIL_LAYOUT, then x.InitializeApiResponse(). The lead's own method therefore runs
        /// after every child has been handled.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.Lead x)
        {
            // TAGS is null when the payload had no tags, and then no IDs are copied.
            if (x.TAGS != null)
            {
                foreach (var e in x.TAGS)
                {
                    // Each tag takes the lead's ID and overwrites its own value. For example,
                    // LEAD_ID 42 with two tags leaves both tags at LEAD_ID 42.
                    e.LEAD_ID = x.LEAD_ID;
                }
            }
            // The single related object is processed only when present.
            if (x.RELATED != null)
            {
                InitializeApiResponse(x.RELATED);
            }
            // Each custom field metadata entry goes through its own overload call.
            if (x.CUSTOMFIELDS_METADATA != null)
            {
                foreach (var e in x.CUSTOMFIELDS_METADATA)
                {
                    InitializeApiResponse(e);
                }
            }
            if (x.EDIT_LAYOUT != null)
            {
                InitializeApiResponse(x.EDIT_LAYOUT);
            }
            if (x.DETAIL_LAYOUT != null)
            {
                InitializeApiResponse(x.DETAIL_LAYOUT);
            }

            // The Lead instance method runs last, on a lead whose children are already prepared.
            x.InitializeApiResponse();
        }

        public static object ReadSingleLeadConversion(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.LeadConversion();
            AlrivanProtoBufSerializer.Read(target, LeadConversionFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reads a lead conversion result and then processes each converted object it holds.
        /// </summary>
        public static object ReadSingleLeadConversionResult(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.LeadConversionResult();
            AlrivanProtoBufSerializer.Read(target, LeadConversionResultFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Handles each of up to five nested objects separately: LEAD, OPPORTUNITY, CONTACT,
        /// ORGANISATION and TASK. A null one is skipped, so a result with only LEAD and CONTACT
        /// processes just those two. There is no call on the result itself.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.LeadConversionResult x)
        {
            // LEAD goes through the Lead overload when typed as Lead, which includes stamping its
            // tag IDs and calling the lead's own method.
            if (x.LEAD != null)
            {
                InitializeApiResponse(x.LEAD);
            }
            if (x.OPPORTUNITY != null)
            {
                InitializeApiResponse(x.OPPORTUNITY);
            }
            if (x.CONTACT != null)
            {
                InitializeApiResponse(x.CONTACT);
            }
            if (x.ORGANISATION != null)
            {
                InitializeApiResponse(x.ORGANISATION);
            }
            if (x.TASK != null)
            {
                InitializeApiResponse(x.TASK);
            }

        }

        /// <summary>
        /// Reads an import batch and processes every lead it contains.
        /// </summary>
        public static object ReadSingleLeadImport(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.LeadImport();
            AlrivanProtoBufSerializer.Read(target, LeadImportFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Each element of LEADS is handled on its own. When the elements are Lead, each one gets
        /// the full Lead treatment, including its own tag stamping.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.LeadImport x)
        {
            if (x.LEADS != null)
            {
                foreach (var e in x.LEADS)
                {
                    InitializeApiResponse(e);
                }
            }

        }

        public static object ReadSingleLeadSource(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.LeadSource();
            AlrivanProtoBufSerializer.Read(target, LeadSourceFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reads a LeadStatus and then runs the status's own initialization.
        /// </summary>
        public static object ReadSingleLeadStatus(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.LeadStatus();
            AlrivanProtoBufSerializer.Read(target, LeadStatusFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// No children are walked; it only forwards to the LeadStatus instance method.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.LeadStatus x)
        {
            x.InitializeApiResponse();
        }

        public static object ReadSingleLeadTag(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.LeadTag();
            AlrivanProtoBufSerializer.Read(target, LeadTagFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleLink(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.Link();
            AlrivanProtoBufSerializer.Read(target, LinkFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reads a list header and processes each of its entity fields.
        /// </summary>
        public static object ReadSingleListHeader(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.ListHeader();
            AlrivanProtoBufSerializer.Read(target, ListHeaderFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// ENTITY_FIELDS is visited element by element. When the elements are EntityField, this
        /// reaches FIELD_DEFINITION and then DEPENDENCY.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.ListHeader x)
        {
            if (x.ENTITY_FIELDS != null)
            {
                foreach (var e in x.ENTITY_FIELDS)
                {
                    InitializeApiResponse(e);
                }
            }

        }

        /// <summary>
        /// Reads a header group and processes its ITEMS.
        /// </summary>
        public static object ReadSingleListHeaderGroup(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.ListHeaderGroup();
            AlrivanProtoBufSerializer.Read(target, ListHeaderGroupFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Each element of ITEMS goes through the overload for its declared type; a null collection
        /// skips the loop.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.ListHeaderGroup x)
        {
            if (x.ITEMS != null)
            {
                foreach (var e in x.ITEMS)
                {
                    InitializeApiResponse(e);
                }
            }

        }

        /// <summary>
        /// Reads a lookup field definition, which is then initialized through its FieldDefinition
        /// base.
        /// </summary>
        public static object ReadSingleLookupEntityFieldDefinition(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.LookupEntityFieldDefinition();
            AlrivanProtoBufSerializer.Read(target, LookupEntityFieldDefinitionFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// The call goes through the FieldDefinition type, so it uses the InitializeApiResponse
        /// member that FieldDefinition declares. This body is also the only place in this class
        /// where a cast is used to pick the method.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.LookupEntityFieldDefinition x)
        {
            ((global::NorvoNo.BL.FieldDefinition)x).InitializeApiResponse();
        }

        /// <summary>
        /// Reads macro fields and then processes each of their file attachments.
        /// </summary>
        public static object ReadSingleMacroFields(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.MacroFields();
            AlrivanProtoBufSerializer.Read(target, MacroFieldsFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Only FILE_ATTACHMENTS is visited; the other members stay as read.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.MacroFields x)
        {
            if (x.FILE_ATTACHMENTS != null)
            {
                foreach (var e in x.FILE_ATTACHMENTS)
                {
                    InitializeApiResponse(e);
                }
            }

        }

        public static object ReadSingleMilestone(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.Milestone();
            AlrivanProtoBufSerializer.Read(target, MilestoneFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleMilestoneAddOption(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.MilestoneAddOption();
            AlrivanProtoBufSerializer.Read(target, MilestoneAddOptionFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleMilestoneItem(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.MilestoneItem();
            AlrivanProtoBufSerializer.Read(target, MilestoneItemFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reads milestone tab info and walks its sections.
        /// </summary>
        public static object ReadSingleMilestoneTabInfo(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.MilestoneTabInfo();
            AlrivanProtoBufSerializer.Read(target, MilestoneTabInfoFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Each element of SECTIONS is passed on. When the elements are MilestoneTabSection, the
        /// overload they reach is empty.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.MilestoneTabInfo x)
        {
            if (x.SECTIONS != null)
            {
                foreach (var e in x.SECTIONS)
                {
                    InitializeApiResponse(e);
                }
            }

        }

        /// <summary>
        /// Reads a section; the post-processing that follows has no effect.
        /// </summary>
        public static object ReadSingleMilestoneTabSection(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.MilestoneTabSection();
            AlrivanProtoBufSerializer.Read(target, MilestoneTabSectionFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Does nothing; it is the target for MilestoneTabInfo's SECTIONS loop.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.MilestoneTabSection x)
        {
        }

        public static object ReadSingleNavigationMenuItem(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.NavigationMenuItem();
            AlrivanProtoBufSerializer.Read(target, NavigationMenuItemFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reads a Note. Its post-processing matches Event's but ends without an instance-method
        /// call.
        /// </summary>
        public static object ReadSingleNote(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.Note();
            AlrivanProtoBufSerializer.Read(target, NoteFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Link IDs are stamped first, then RELATED and the two layouts. Unlike Event, Lead and
        /// Opportunity, no Note instance method is called at the end.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.Note x)
        {
            // NOTELINKS is null when the note has no links, and the copy is skipped.
            if (x.NOTELINKS != null)
            {
                foreach (var e in x.NOTELINKS)
                {
                    // Every link gets the note's ID and overwrites any value it carried. For
                    // example, NOTE_ID 5 with four links sets all four to 5.
                    e.NOTE_ID = x.NOTE_ID;
                }
            }
            // RELATED, EDIT_LAYOUT and DETAIL_LAYOUT are each handled only when non-null.
            if (x.RELATED != null)
            {
                InitializeApiResponse(x.RELATED);
            }
            if (x.EDIT_LAYOUT != null)
            {
                InitializeApiResponse(x.EDIT_LAYOUT);
            }
            if (x.DETAIL_LAYOUT != null)
            {
                InitializeApiResponse(x.DETAIL_LAYOUT);
            }

        }

        public static object ReadSingleNoteLink(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.NoteLink();
            AlrivanProtoBufSerializer.Read(target, NoteLinkFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleNotification(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.Notification();
            AlrivanProtoBufSerializer.Read(target, NotificationFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleNumericRange(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.NumericRange();
            AlrivanProtoBufSerializer.Read(target, NumericRangeFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleObjectPermissions(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.ObjectPermissions();
            AlrivanProtoBufSerializer.Read(target, ObjectPermissionsFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reads an Opportunity. Its post-processing follows the Lead pattern: tags, related data,
        /// custom field metadata, layouts, then the entity's own method.
        /// </summary>
        public static object ReadSingleOpportunity(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.Opportunity();
            AlrivanProtoBufSerializer.Read(target, OpportunityFields.Value, protoReader); 
            InitializeApiResponse(target);
            return target;
        }

        /// <summary>
        /// Tag IDs are copied before any nested processing, and x.InitializeApiResponse() runs
        /// last, after all children are handled.
        /// </summary>
        static void InitializeApiResponse(global::NorvoNo.BL.Opportunity x)
        {
            // A null TAGS skips the copy; an empty collection loops zero times.
            if (x.TAGS != null)
            {
                foreach (var e in x.TAGS)
                {
                    // Each tag takes the opportunity's ID. For example, OPPORTUNITY_ID 300 with
                    // three tags leaves all three at 300, whatever the payload had.
                    e.OPPORTUNITY_ID = x.OPPORTUNITY_ID;
                }
            }
            if (x.RELATED != null)
            {
                InitializeApiResponse(x.RELATED);
            }
            if (x.CUSTOMFIELDS_METADATA != null)
            {
                foreach (var e in x.CUSTOMFIELDS_METADATA)
                {
                    InitializeApiResponse(e);
                }
            }
            if (x.EDIT_LAYOUT != null)
            {
                InitializeApiResponse(x.EDIT_LAYOUT);
            }
            if (x.DETAIL_LAYOUT != null)
            {
                InitializeApiResponse(x.DETAIL_LAYOUT);
            }

            // The Opportunity instance method runs only after the tag IDs, related data, metadata
            // and layouts are in place.
            x.InitializeApiResponse();
        }

        public static object ReadSingleOpportunityCategory(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.OpportunityCategory();
            AlrivanProtoBufSerializer.Read(target, OpportunityCategoryFields.Value, protoReader); 
            return target;
        }

        public static object ReadSingleOpportunityConversion(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.OpportunityConversion();
            AlrivanProtoBufSerializer.Read(target, OpportunityConversionFields.Value, protoReader); 
            return target;
        }

        /// <summary>
        /// Reads a conversion result; the post-processing call below hands it to the
        /// InitializeApiResponse overload for its type.
        /// </summary>
        public static object ReadSingleOpportunityConversionResult(ProtoBuf.ProtoReader protoReader) 
        {
            var target = new global::NorvoNo.BL.OpportunityConversionResult();
            AlrivanProtoBufSerializer.Read(target, OpportunityConversionResultFields.Value, protoReader); 
            // The serializer fills the result from the reader first, and post-processing must come
            // afterwards so that it walks the values actually read.
            InitializeApiResponse(target);
            // The overload is picked by the static type OpportunityConversionResult. It runs
            // before the object is returned, so the caller only ever receives a processed result.
            return target;
        }

    }
}
