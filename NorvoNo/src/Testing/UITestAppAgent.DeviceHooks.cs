using Xamarin.Essentials;

namespace NorvoNo.Testing
{
	public abstract partial class UITestAppAgent
	{
		/// <summary>
		/// True on an emulator or simulator rather than a physical device.
		/// </summary>
		protected virtual bool IsSimulatorInternal => DeviceInfo.DeviceType == DeviceType.Virtual;

		/// <summary>
		/// Drops the settings the UI tests mark as volatile, as a fresh start under test does.
		/// </summary>
		protected virtual void ResetToInitialStateInternal()
		{
			AlrivanServices.Settings.RemoveUITestVolatileKeys();
		}
	}
}
