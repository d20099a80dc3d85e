/*
 * Supplies the Android asset folder URL as the base path for animations.
 */
namespace NorvoNo.Shared.Droid
{
	public class AndroidAnimationBasePath : IAnimationBasePath
	{
		public AndroidAnimationBasePath()
		{
		}

		public string BasePath => "file:///android_asset/";
	}
}
