/*
 * Extends ILink with an optional lead id, a link id and a parent id.
 */
namespace NorvoNo
{
    public interface IRelatedItemLink : ILink
    {
        long? LEAD_ID { get; set; }
        long LinkId { get; set; }
        long ParentId { get; set; }
    }
}
