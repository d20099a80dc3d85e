/*
 * Captures a photo asynchronously; options default to null and the result is a FileResult.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NorvoNo
{
	public interface IMediaPicker
	{
		Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null);
	}
}
