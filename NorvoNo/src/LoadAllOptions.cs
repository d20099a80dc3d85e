/*
 * Carries the object type, view, group and sort choices for loading a full list; the constructor
 * sets every value at once, and each stays writable afterwards.
 */
using NorvoNo.Reference;

namespace NorvoNo
{
	public class LoadAllOptions
	{
		public LoadAllOptions(FullObjectType fullObjectType, string viewId, string groupId, string groupName, string sortFieldName, SortOrder sortOrder)
		{
			FullObjectType = fullObjectType;
			ViewId = viewId;
			GroupId = groupId;
			GroupName = groupName;
			SortFieldName = sortFieldName;
			SortOrder = sortOrder;
		}

		public FullObjectType FullObjectType { get; set; }

		public string ViewId { get; set; }

		public string GroupId { get; set; }

		public string GroupName { get; set; }

		public string SortFieldName { get; set; }

		public SortOrder SortOrder { get; set; }
	}
}
