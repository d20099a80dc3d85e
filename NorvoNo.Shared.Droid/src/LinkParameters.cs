/*
 * Defines a serializable bag holding the parent and child objects, list screen type, header and
 * link id of a link, plus a constant Key string.
 */
using NorvoNo.BL;
using System;

namespace NorvoNo.Shared.Droid
{
	[Serializable]
    public class LinkParameters
    {
		public const string Key = "LINK_PARAMS";

        public RelatedObject ParentObject { get; set; }

        public RelatedObject ChildObject { get; set; }

        public ScreenType ListItemScreenType { get; set; }

        public ListHeader ListHeader { get; set; }

        public long LinkId { get; set; }
    }
}
