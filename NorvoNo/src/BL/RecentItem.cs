/*
 * Records one viewed item by type and id, with its pin state and view time; MaxRecentItemCount
 * sets the limit at ten.
 */
using System;

namespace NorvoNo.BL
{
    public class RecentItem : Contracts.IBusinessEntity
    {
        public const int MaxRecentItemCount = 10;

        public RecentItem() { }

        public RecentItem(string itemType, long objectId)
        {
            // The comparison ignores case, so "ENTITY" is also rejected, while a null itemType
            // passes.
            if (String.Equals(itemType,"Entity",StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Item type for entity not specified","itemType");

            ItemType = itemType;
            ItemId = objectId;
        }

        public long ID { get; set; }

        public string ItemType { get; set; }

        public long ItemId { get; set; }

        public bool IsPinned { get; set; }

        public DateTime DateViewed { get; set; }
    }
}
