/*
 * Shows an AudioAmplitudeView as a native RecordingAmplitudeHistoryView and passes each amplitude
 * event from the view to it, whether a single level or a batch. The native control is invalidated
 * after each event so it redraws.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.AudioAmplitudeView), typeof(NorvoNo.Shared.Droid.AudioAmplitudeViewRenderer))]

namespace NorvoNo.Shared.Droid
{
	public class AudioAmplitudeViewRenderer : Xamarin.Forms.Platform.Android.ViewRenderer<AudioAmplitudeView, RecordingAmplitudeHistoryView>
	{
		public AudioAmplitudeViewRenderer(Android.Content.Context context) : base(context)
		{
		}

		protected override RecordingAmplitudeHistoryView CreateNativeControl()
		{
			return new RecordingAmplitudeHistoryView(this.Context);
		}

		/// <summary>
		/// Handlers move from the old element to the new one, so the renderer stops reacting to a
		/// replaced element. The native control is created only once.
		/// </summary>
		protected override void OnElementChanged(ElementChangedEventArgs<AudioAmplitudeView> e)
		{
			base.OnElementChanged(e);

			if (e.OldElement != null)
			{
				e.OldElement.LevelAdded -= AudioAmplitudeView_LevelAdded;
				e.OldElement.LevelsAdded -= AudioAmplitudeView_LevelsAdded;
			}

			if (Control == null)
			{
				this.SetNativeControl(CreateNativeControl());
			}

			if (e.NewElement != null)
			{
				e.NewElement.LevelAdded += AudioAmplitudeView_LevelAdded;
				e.NewElement.LevelsAdded += AudioAmplitudeView_LevelsAdded;
			}
		}

		/// <summary>
		/// Unhooks the current element's handlers so the element's events no longer reference this
		/// renderer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (Element != null)
				{
					Element.LevelAdded -= AudioAmplitudeView_LevelAdded;
					Element.LevelsAdded -= AudioAmplitudeView_LevelsAdded;
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The null-conditional calls skip events that arrive when there is no native control.
		/// </summary>
		private void AudioAmplitudeView_LevelsAdded(IList<int> value)
		{
			Control?.AddAmplitude(value);
			Control?.Invalidate();
		}

		private void AudioAmplitudeView_LevelAdded(int value)
		{
			Control?.AddAmplitude(value);
			Control?.Invalidate();
		}
	}
}
