/*
 * Gives the base file cache a "DataFileCache" folder under the platform library path, creating the
 * folder if it is missing.
 */
using System.IO;

namespace NorvoNo.Shared.Droid
{
	public class AndroidLocalDataFileCache : LocalDataFileCache
	{
		public AndroidLocalDataFileCache() : base(GetCacheFolder())
		{

		}

		private static string GetCacheFolder()
		{
			var folder = Path.Combine(AlrivanServices.PlatformResolver.LibraryPath, "DataFileCache");
			if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
			return folder;
		}
	}
}
