/*
 * Describes one row of an entity list as display values: title, subtitle, sub-subtitle, side
 * detail, icon, object name, entity fields and a group-by value. Alongside these sit local UI
 * flags that are not part of the protobuf contract. Equality and hashing both use ID together with
 * OBJECT_NAME, so rows of different object types that share an id stay distinct. ListHeaderGroup
 * bundles rows under a group id and name. Its TOTAL_COUNT is serialized as its own field rather
 * than computed from ITEMS.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Reference;
using ProtoBuf;

namespace NorvoNo.BL
{
    [EntitiesEndPoint]
    [ProtoContract]
    public class ListHeader : IBusinessEntity, IUsedWithLoadMoreStrategy, INotifyPropertyChanged, IBulkSelection, IGroupedByItem
    {
        [ProtoMember( 1 )]
        public long ID { get; set; }

        [ProtoMember( 2 )]
        public FieldValue TITLE { get; set; }

        [ProtoMember( 3 )]
        public FieldValue SUBTITLE { get; set; }

        [ProtoMember( 4 )]
        public FieldValue SIDE_DETAIL { get; set; }

        [ProtoMember( 5 )]
        public IconValue ICON { get; set; }

        [ProtoMember( 6 )]
        public string OBJECT_NAME { get; set; }

        [ProtoMember( 7 )]
        public List<EntityField> ENTITY_FIELDS { get; set; }

        [ProtoMember( 8 )]
        public FieldValue SUBSUBTITLE { get; set; }

        [ProtoMember( 9 )]
        public FieldValue GROUP_BY { get; set; }

        /// <summary>
        /// These three flags have no ProtoMember, so they are not in the protobuf payload and must
        /// be set locally.
        /// </summary>
        public bool IsLoadMore { get; set; }
        public bool IsAddNew { get; set; }
        public bool IsBusyIndicator { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public long SelectionId => ID;
        public string AutomationId => AutomationIds.ListCell;

        /// <summary>
        /// The auto-property setters never call this, so callers must raise the change notification
        /// themselves after updating a property.
        /// </summary>
        public void NotifyPropertyChanged( string propertyName )
        {
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
        }

        public override int GetHashCode()
        {
            // Hashes the same two values that Equals compares, keeping the two consistent.
            return ( ID, OBJECT_NAME ).GetHashCode();
        }

        public override bool Equals( object obj )
        {
            var listHeader = obj as ListHeader;
            if( listHeader != null )
            {
                return listHeader.OBJECT_NAME == OBJECT_NAME && listHeader.ID == ID;
            }
            // The class derives only from object, so this is reference equality. For null or a
            // non-ListHeader it returns false.
            return base.Equals( obj );
        }
    }

    [ProtoContract]
    public class ListHeaderGroup
    {
        [ProtoMember( 1 )]
        public string GROUP_ID { get; set; }

        [ProtoMember( 2 )]
        public string GROUP_NAME { get; set; }

        [ProtoMember( 3 )]
        public List<ListHeader> ITEMS { get; set; }

        /// <summary>
        /// Stored independently of ITEMS.Count.
        /// </summary>
        [ProtoMember( 4 )]
        public int TOTAL_COUNT { get; set; }
    }
}
