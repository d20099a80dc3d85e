using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NorvoNo.Shared.Droid
{
	/// <summary>
	/// Photo capture for the shared code, through Xamarin.Essentials' MediaPicker; a cancelled
	/// capture gives null. Picking photos and files goes through MediaPicker and FilePicker directly.
	/// </summary>
	public class AndroidMediaPicker : IMediaPicker
	{
		public Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null)
		{
			return MediaPicker.CapturePhotoAsync(options);
		}
	}
}
