/*
 * Pairs the parent and child related objects that describe one link between them.
 */
namespace NorvoNo
{
	public class LinkOptions
	{
		public RelatedObject ParentRelatedObject { get; set; }

		public RelatedObject ChildRelatedObject { get; set; }
	}
}
