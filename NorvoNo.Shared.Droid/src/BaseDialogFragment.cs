/*
 * Dialog fragment base that stretches its window to full width on every resume, but only on a
 * non-large-format device whose activity is locked to sensor portrait and only when a dialog
 * exists. It also reports whether that dialog is showing.
 */
using Android.OS;
using AndroidX.AppCompat.App;
using System;

namespace NorvoNo.Shared.Droid
{
	public class BaseDialogFragment : AppCompatDialogFragment
	{
		public BaseDialogFragment() : base() { }

		public BaseDialogFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public override void OnResume()
		{
			base.OnResume();
			if (!PlatformHelper.IsLargeFormat && Activity.RequestedOrientation == Android.Content.PM.ScreenOrientation.SensorPortrait && Dialog != null)
			{
				var param = this.Dialog.Window.Attributes;
				param.Width = ActionBar.LayoutParams.MatchParent;
				this.Dialog.Window.Attributes = param;
			}
		}

		/// <summary>
		/// Returns false when the fragment has no dialog.
		/// </summary>
		public bool IsShowing => Dialog?.IsShowing ?? false;
	}
}
