using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NorvoNo.Shared.Droid
{
	/// <summary>
	/// Photo capture for the shared code. The device has no camera (MediaPicker.IsCaptureSupported
	/// is false), so nothing is captured and the result is null, as when the user cancels; picking
	/// photos and files goes through MediaPicker and FilePicker directly.
	/// </summary>
	public class AndroidMediaPicker : IMediaPicker
	{
		public Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null)
		{
			return Task.FromResult<FileResult>(null);
		}
	}
}
