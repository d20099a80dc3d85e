/*
 * Casts a core image resource id to the Android ImageResourceId. Any other implementation throws
 * InvalidCastException.
 */
using AndroidX.Core.Content;
using NorvoNo.Presentation;

namespace NorvoNo.Shared.Droid
{
	public static class IImageResourceIdExtensions
	{
		public static ImageResourceId Resolve(this IImageResourceId coreImageResourceId)
		{			return (ImageResourceId)coreImageResourceId;
		}
	}
}
