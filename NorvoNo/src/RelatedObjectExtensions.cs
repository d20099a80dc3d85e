/*
 * Builds a FullObjectType from a RelatedObject's object type and object name.
 */
using NorvoNo.BL;

namespace NorvoNo
{
    public static class RelatedObjectExtensions
    {
        public static FullObjectType ToFullObjectType(this RelatedObject relatedObject)
        {
            return new FullObjectType(relatedObject.ObjectType, relatedObject.ObjectName);
        }
    }
}
