using System;
using System.Linq;
using NorvoNo.BL;

namespace NorvoNo
{
    /// <summary>
    /// Extensions for <see cref="EntityRenderItem"/>.
    /// </summary>
    public static class EntityRenderItemExtensions
    {
        /// <summary>
        /// Locates an <see cref="EntityField"/> by its <see cref="EntityField.FIELD_ID"/> field.
        /// </summary>
        /// <param name="entityRenderItem">The item containing the field to retrieve.</param>
        /// <param name="fieldId">The field ID of the field to locate.</param>
        /// <returns>The field or null if the cannot be found.</returns>
        public static EntityField FindField(this EntityRenderItem entityRenderItem, string fieldId)
        {
            // A null FIELDS list yields null rather than throwing; matching of the field ID
            // ignores case, unlike ToName.
            var fields = entityRenderItem.FIELDS;
            if (fields == null)
                return null;

            return fields.FirstOrDefault(x => String.Equals(x.FIELD_ID, fieldId, StringComparison.OrdinalIgnoreCase));
        }
    }
}
