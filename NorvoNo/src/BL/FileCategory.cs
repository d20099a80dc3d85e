/*
 * A named file category from the "FileCategories" endpoint with an active flag and background
 * colour; it has no JSON attributes beyond its base class.
 */
#region

using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using ProtoBuf;
using System;

#endregion

namespace NorvoNo.BL
{
    [EndPoint("FileCategories")]
    [ProtoContract]
    [Serializable]
    public class FileCategory: BusinessEntityBase, ICategory
    {
        [ProtoMember(1)]
        [MasterKey]
        public long CATEGORY_ID { get; set; }

        [ProtoMember(2)]
        public string CATEGORY_NAME { get; set; }

        [ProtoMember(3)]
        public bool ACTIVE { get; set; }

        [ProtoMember(4)]
        public string BACKGROUND_COLOR { get; set; }

        /// <summary>
        /// Returns the category name, so lists can show categories directly.
        /// </summary>
        public override string ToString() {
            return CATEGORY_NAME;
        }
    }
}
