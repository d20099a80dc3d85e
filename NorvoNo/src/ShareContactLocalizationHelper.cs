/*
 * Builds share-contact messages by inserting an object type's singular label into a localized
 * format string, with one method per message. Each call localizes the format again and creates a
 * new FullObjectType.
 */
using NorvoNo.Reference;

namespace NorvoNo
{
	public static class ShareContactLocalizationHelper
	{
		public static string GetAddAsLabel(ObjectType objectType)
		{
			// The label fills placeholder {0}; a format without that placeholder simply leaves the
			// label out.
			return string.Format(ResourceName.ShareContact_AddAsLabel.ToLocalized(), new FullObjectType(objectType).ToSingularLabel());
		}

		public static string GetAddedAsLabel(ObjectType objectType)
		{
			return string.Format(ResourceName.ShareContact_AddedAsLabel.ToLocalized(), new FullObjectType(objectType).ToSingularLabel());
		}

		public static string GetAddFailedTitle(ObjectType objectType)
		{
			return string.Format(ResourceName.ShareContact_AddFailedTitle.ToLocalized(), new FullObjectType(objectType).ToSingularLabel());
		}

		public static string GetAddFailedMessage(ObjectType objectType)
		{
			return string.Format(ResourceName.ShareContact_AddFailedMessage.ToLocalized(), new FullObjectType(objectType).ToSingularLabel());
		}

		public static string GetNoEntitesSelectedMessage(ObjectType objectType)
		{
			return string.Format(ResourceName.ShareContact_NoEntitesSelectedMessage.ToLocalized(), new FullObjectType(objectType).ToSingularLabel());
		}
	}
}
