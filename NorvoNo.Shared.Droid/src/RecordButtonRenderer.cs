/*
 * Android renderer for RecordButton that gives the button one of two background drawables
 * according to its IsRecording value. The choice is made when a new element attaches and again
 * each time IsRecording changes, each time after the base ImageButton renderer has run.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.RecordButton), typeof(NorvoNo.Shared.Droid.RecordButtonRenderer))]

namespace NorvoNo.Shared.Droid
{
	public class RecordButtonRenderer : ImageButtonRenderer
	{
		public RecordButtonRenderer(Android.Content.Context context) : base(context)
		{
		}

		protected override void OnElementChanged(ElementChangedEventArgs<ImageButton> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null)
			{
				UpdateIsRecording();
			}
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			// Only an IsRecording change reselects the drawable, and other property changes leave
			// the current background as it is.
			if (e.PropertyName == RecordButton.IsRecordingProperty.PropertyName)
			{
				UpdateIsRecording();
			}
		}

		/// <summary>
		/// The pause drawable is used while recording and the record drawable otherwise. Elements
		/// that are not RecordButton are left untouched.
		/// </summary>
		private void UpdateIsRecording()
		{
			if (Element is RecordButton recordButton)
			{
				if (recordButton.IsRecording)
				{
					this.SetBackgroundResource(Resource.Drawable.record_pause_button);
				}
				else
				{
					this.SetBackgroundResource(Resource.Drawable.record_button);
				}
			}
		}
	}
}
