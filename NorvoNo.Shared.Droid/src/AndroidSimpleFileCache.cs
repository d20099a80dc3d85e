/*
 * Gives the base cache a "FileCache" folder under the platform library path, creating it when
 * absent.
 */
using System.IO;

namespace NorvoNo.Shared.Droid
{
	public class AndroidSimpleFileCache : SimpleFileCache
	{
		public AndroidSimpleFileCache() : base(GetCacheFolder())
		{

		}

		private static string GetCacheFolder()
		{
			var folder = Path.Combine(AlrivanServices.PlatformResolver.LibraryPath, "FileCache");
			if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
			return folder;
		}
	}
}
