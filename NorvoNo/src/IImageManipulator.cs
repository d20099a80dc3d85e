/*
 * Transforms image bytes: size adjustment with an optional byte limit, and rotation.
 */
namespace NorvoNo
{
	public interface IImageManipulator
	{
		byte[] AdjustFileBytesForMaxSize(byte[] fileBytes);

		byte[] AdjustFileBytesForMaxSize(byte[] fileBytes, long maxBytesLength);

		byte[] Rotate(byte[] fileBytes);
	}
}
