/*
 * Integer error codes for background actions; zero means Unknown, one Limit.
 */
namespace NorvoNo.Backgrounding
{
	public static class BackgroundActionErrorCode
	{
		public const int Unknown = 0;
		public const int Limit = 1;
	}
}
