/*
 * Connects the recording UI to AudioRecordingService, a bound Android service that does the
 * recording, and republishes its state as property-change and amplitude events. StartRecording
 * starts the service and remembers the target object. The recorder starts at once if the service
 * is connected; otherwise OnServiceConnected starts it, and it also decides which side's object
 * type and related object win. Unbind and Minimize clear the service's dialog flag, and Minimize
 * also shows a minimized popup. SaveAudioNote merges the recorded chunks, turns them into
 * attachments, resets and stops the service, and returns options for an edit screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using Xamarin.Essentials;

namespace NorvoNo.Shared.Droid
{
	public class AudioRecordingServiceProxy : Java.Lang.Object, IAudioRecordingService, Android.Content.IServiceConnection
	{
		FullObjectType recordingFullObjectType;
		private RelatedObject related;
		AudioRecordingService recordingService;
		private string durationFormat = ResourceName.AudioRecordingDurationFormat.ToLocalized();
		private string recordingName;
		private string durationText;
		private bool isMaximumLengthReached;
		private bool isRecording;

		public FullObjectType RecordingFullObjectType
		{
			get => recordingFullObjectType;
			set
			{
				recordingFullObjectType = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RecordingFullObjectType)));
			}
		}

		private RelatedObject RelatedObject
		{
			get => related;
			set
			{
				related = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RelatedObject)));
			}
		}

		/// <summary>
		/// AutoCreate creates the service if it is not running. Binding is skipped only once a
		/// connection has supplied the service.
		/// </summary>
		public void Bind()
		{
			if (recordingService == null)
			{
				Activity.BindService(new Android.Content.Intent(Activity, typeof(AudioRecordingService)), this, Android.Content.Bind.AutoCreate);
			}
		}

		/// <summary>
		/// Detaches the handlers before unbinding, and clears the reference so later calls treat
		/// the service as unbound.
		/// </summary>
		public void Unbind()
		{
			if (recordingService != null)
			{
				recordingService.IsBoundToDialog = false;
				recordingService.AmplitudeChange -= OnUpdate;
				recordingService.RecordingError -= OnRecordingError;
				Activity.UnbindService(this);
				recordingService = null;
			}
		}

		/// <summary>
		/// The backing fields are assigned directly, so no PropertyChanged is raised for them.
		/// IsRecording becomes true even while unbound, because StartRecorder reports success in
		/// that case; OnServiceConnected then sees IsRecording and starts the recorder.
		/// </summary>
		public void StartRecording(FullObjectType recordingFullObjectType, RelatedObject related)
		{
			this.recordingFullObjectType = recordingFullObjectType;
			this.related = related;
			UpdateDurationLabel();
			StartService();
			IsRecording = StartRecorder();
			if (recordingService != null)
			{
				recordingService.RecordingFullObjectType = recordingFullObjectType;
				recordingService.RelatedObject = related;
			}
		}

		public void PauseRecording()
		{
			PauseRecorder();
			IsRecording = false;
		}

		/// <summary>
		/// isRecording is set without raising PropertyChanged. The service's name and target are
		/// cleared before it is stopped.
		/// </summary>
		public void CancelRecording()
		{
			recordingFullObjectType = null;
			related = null;
			isRecording = false;
			PauseRecorder();
			if (recordingService != null)
			{
				ResetRecordingService();
				recordingService.StopRecording();
			}
			UpdateDurationLabel();
		}

		public string RecordingName
		{
			get => recordingName;
			set
			{
				recordingName = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RecordingName)));
			}
		}

		public string DurationText
		{
			get => durationText;
			set
			{
				durationText = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DurationText)));
			}
		}

		public bool IsMaximumLengthReached
		{
			get => isMaximumLengthReached;
			set
			{
				isMaximumLengthReached = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsMaximumLengthReached)));
			}
		}

		public bool IsRecording
		{
			get => isRecording;
			set
			{
				isRecording = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsRecording)));
			}
		}

		public AppCompatActivity Activity
		{
			// Null when the current activity is not an AppCompatActivity.
			get => Platform.CurrentActivity as AppCompatActivity;
		}

		public void Minimize()
		{
			if (recordingService != null)
			{
				recordingService.IsBoundToDialog = false;
				recordingService.RecordingName = RecordingName;
				recordingService.IsRecordingUIMinimized = true;
			}
			AudioRecordingMinimizedPopup.ShowIfRecording(this, true);
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// If the service already holds both an object type and a related object, the proxy adopts
		/// them and raises PropertyChanged. Otherwise the proxy's own values are pushed into the
		/// service. The full amplitude history is then sent once, so the view can draw the existing
		/// waveform.
		/// </summary>
		public void OnServiceConnected(Android.Content.ComponentName name, Android.OS.IBinder binder)
		{
			recordingService = (binder as AudioRecordingService.LocalBinder).Service;
			recordingService.AmplitudeChange += OnUpdate;
			recordingService.RecordingError += OnRecordingError;

			if (recordingService.RecordingFullObjectType != null && recordingService.RelatedObject != null)
			{
				RecordingFullObjectType = recordingService.RecordingFullObjectType;
				RelatedObject = recordingService.RelatedObject;
			} else {
				recordingService.RecordingFullObjectType = RecordingFullObjectType;
				recordingService.RelatedObject = RelatedObject;
			}

			recordingService.IsBoundToDialog = true;
			recordingService.IsRecordingUIMinimized = false;
			// This is where a recorder start that was deferred by StartRecording before the
			// connection actually happens.
			if (IsRecording)
			{
				UpdateRecordingName();
				StartRecorder();
			}
			UpdateDurationLabel();
			AmplitudesChanged?.Invoke(recordingService.GetAmplitudeHistory());
		}

		private void UpdateRecordingName()
		{
			if (recordingService.RecordingName != null)
			{
				RecordingName = recordingService.RecordingName;
			}
		}

		/// <summary>
		/// Android calls this when the connection is lost unexpectedly, not after UnbindService, so
		/// Unbind does its own cleanup.
		/// </summary>
		public void OnServiceDisconnected(Android.Content.ComponentName name)
		{
			recordingService.AmplitudeChange -= OnUpdate;
			recordingService.RecordingError -= OnRecordingError;
			recordingService = null;
		}

		// *******************************************************************
		// Private Methods
		// *******************************************************************

		private bool StartRecorder()
		{
			bool started = true;
			// Before the service connects, OnServiceConnected starts the recorder instead.
			if (recordingService == null)
				return started;
			// A recorder that is already running counts as started. Otherwise the service's
			// StartRecording result decides, and the service is moved to the foreground.
			if (!recordingService.IsRecording)
			{
				started = recordingService.StartRecording(RecordingName);
				recordingService.StartForeground();
			}
			return started;
		}

		private void StartService()
		{
			// From Android 8 (O), a service started while the app may be in the background has to
			// go through StartForegroundService and then call StartForeground, which StartRecorder
			// does.
			if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.O)
			{
				Activity.StartService(new Android.Content.Intent(Activity, typeof(AudioRecordingService)));
			}
			else
			{
				Activity.StartForegroundService(new Android.Content.Intent(Activity, typeof(AudioRecordingService)));
			}

		}

		/// <summary>
		/// Does nothing while unbound. After pausing, the duration label is refreshed to show the
		/// paused length.
		/// </summary>
		private void PauseRecorder()
		{
			if (recordingService != null)
			{
				if (recordingService.IsRecording)
				{
					recordingService.PauseRecording();
				}
				UpdateDurationLabel();
			}
		}

		/// <summary>
		/// Service events are moved onto the main thread. recordingService is checked again there
		/// because Unbind or a disconnect may have cleared it in the meantime.
		/// </summary>
		private void OnUpdate(object sender, EventArgs e)
		{
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{
				if (recordingService != null)
				{
					AmplitudeChanged?.Invoke(recordingService.MaxAmplitude);
					UpdateDurationLabel();
					IsMaximumLengthReached = recordingService.IsMaximumLengthReached;
				}
			});
		}

		private static string KeyRelated = "KeyRelated";
		private static string KeyRecordingFullObjectType = "KeyRecordingFullObjectType";

		/// <summary>
		/// TotalLength is in ticks. For example, 7,543,210,000 ticks is 754,321 ms, which gives 12
		/// minutes, (754,321 − 720,000) / 1000 = 34 seconds and 321 ms for the localized format.
		/// While unbound, all three values are zero.
		/// </summary>
		private void UpdateDurationLabel()
		{
			if (recordingService == null)
			{
				DurationText = string.Format(durationFormat, 0, 0, 0);
				return;
			}

			var milliseconds = recordingService.TotalLength / TimeSpan.TicksPerMillisecond;
			var minutes = milliseconds / (60 * 1000);
			var seconds = (milliseconds - (minutes * 60 * 1000)) / 1000;
			var subSeconds = milliseconds % 1000;
			DurationText = String.Format(durationFormat, minutes, seconds, subSeconds);
		}

		/// <summary>
		/// Requires a bound service, because recordingService is used without a null check.
		/// </summary>
		public async Task<NorvoNo.Presentation.NavigateToEditOptions> SaveAudioNote()
		{
			var attachments = new System.Collections.Generic.List<NorvoNo.BL.FileAttachment>();

			// Must come before the attachment loop, because GetAttachmentPartName reads this name
			// from the service and ResetRecordingService clears it afterwards.
			recordingService.RecordingName = RecordingName;

			IList<AudioRecordingChunk> recordings = null;

			// Several chunks are merged into the first chunk's file, and the other files are
			// deleted only when the merge succeeds. If MergeTracks returns null, recordings stays
			// null and the original chunks are attached separately below.
			if (recordingService.Recordings.Count > 1)
			{
				await new RetryDialogHelper(Activity, ActionType.NotAvailable) { ShowToastOnSuccess = false }.Perform(() =>
				{
					AudioRecordingChunk mergedRecording = MergeTracks(recordingService.Recordings, recordingService.Recordings[0].FileName);
					if (mergedRecording != null)
					{
						recordings = new System.Collections.Generic.List<AudioRecordingChunk>();
						recordings.Add(mergedRecording);

						//delete all except the first file which is the merge result
						for (int i = 1; i < recordingService.Recordings.Count; ++i)
						{
							try
							{
								System.IO.File.Delete(recordingService.Recordings[i].FileName);
							}
							catch { }
						}
					}

					return true;
				});
			}

			if (recordings == null)
				recordings = recordingService.Recordings;

			foreach (AudioRecordingChunk file in recordings)
			{

				NorvoNo.BL.FileAttachment attachment = new NorvoNo.BL.FileAttachment();
				attachment.CachedFilePath = file.FileName;
				attachment.CONTENT_TYPE = AudioRecordingService.AudioMIMEType;
				// attachments.Count is the zero-based index of the current chunk, so the parts are
				// numbered 1 to n.
				attachment.FILE_NAME = GetAttachmentPartName(attachments.Count, recordings.Count);
				attachments.Add(attachment);
			}

			var name = recordingService.RecordingName;
			// Without a name, the object type's singular label is used.
			if (string.IsNullOrEmpty(name))
				name = recordingFullObjectType.ToSingularLabel();

			var fields = AudioRecordingHelper.CreatePreloadedFields(
				String.Format(ResourceName.AudioRecordingRecordingOnReferenceTo.ToLocalized(), name),
				related);
			ResetRecordingService();
			isRecording = false;
			recordingService.RecordingName = string.Empty;
			recordingService.StopRecording();
			if (fields != null)
			{
				var options = new NorvoNo.Presentation.NavigateToEditOptions()
				{
					NavigateToObject = new RelatedObject(recordingFullObjectType, 0),
					PreloadedFields = fields,
					LinkParentObject = related,
					FileAttachments = attachments,
					ReloadOptions = new ReloadOptions { FullObjectType = related.ToFullObjectType(), ObjectId = related.ObjectId },
					NavigateToDetailsWhenDone = true
				};
				recordingFullObjectType = null;
				related = null;
				RecordingName = null;
				return options;
			}
			return null;
		}

		private void ResetRecordingService()
		{
			recordingService.RecordingName = string.Empty;
			recordingService.RelatedObject = null;
			recordingService.RecordingFullObjectType = null;
		}

		/// <summary>
		/// An unnamed recording gets a localized label built from the current date and time. When
		/// there is more than one part, the part number (index + 1) is added through a localized
		/// pattern. ChangeExtension then replaces anything after the last dot with the service's
		/// extension.
		/// </summary>
		private string GetAttachmentPartName(int index, int total)
		{
			string result = recordingService.RecordingName;
			if (string.IsNullOrEmpty(result))
			{
				string format = ResourceName.PatternDateTimeFormat.ToLocalized();
				result = string.Format(ResourceName.AudioRecordingAudioplayerAudioNoteDate.ToLocalized(), DateTime.Now.ToString(format));
			}

			if (total > 1)
			{
				result = string.Format(ResourceName.AudioRecordingPartOfPatternFullLabelPlural.ToLocalized(), result, (index + 1));
			}

			result = System.IO.Path.ChangeExtension(result, AudioRecordingService.FileExtension);

			return result;
		}

		/// <summary>
		/// Appends the sound ("soun") tracks of all chunks, in list order, into one MP4 and sums
		/// the chunk durations. The container is written to a ".tmp" file and then moved over
		/// mergedFileName, so that file is replaced only after writing finishes. Any exception
		/// returns null.
		/// </summary>
		private AudioRecordingChunk MergeTracks(IList<AudioRecordingChunk> chunks, string mergedFileName)
		{
			try
			{
				var audioTracks = new System.Collections.Generic.List<Com.Googlecode.Mp4parser.Authoring.ITrack>();

				long totalDuration = 0;

				foreach (AudioRecordingChunk chunk in chunks)
				{
					//iterate over each chunk and merge the tracks of type audio
					foreach (Com.Googlecode.Mp4parser.Authoring.ITrack track in Com.Googlecode.Mp4parser.Authoring.Container.Mp4.MovieCreator.Build(chunk.FileName).Tracks)
					{
						if (track.Handler.Equals("soun"))
						{
							audioTracks.Add(track);
						}
					}

					totalDuration += chunk.Duration;
				}

				var movie = new Com.Googlecode.Mp4parser.Authoring.Movie();

				movie.AddTrack(new Com.Googlecode.Mp4parser.Authoring.Tracks.AppendTrack(audioTracks.ToArray()));

				Com.Coremedia.Iso.Boxes.Container outBox = new Com.Googlecode.Mp4parser.Authoring.Builder.DefaultMp4Builder().Build(movie);
				string tempFileName = mergedFileName + ".tmp";
				Java.IO.RandomAccessFile output = new Java.IO.RandomAccessFile(new Java.IO.File(tempFileName), "rw");
				Java.Nio.Channels.FileChannel fOut = output.Channel;
				outBox.WriteContainer(fOut);
				fOut.Close();
				System.IO.File.Delete(mergedFileName);
				System.IO.File.Move(tempFileName, mergedFileName);
				return new AudioRecordingChunk(mergedFileName, totalDuration);
			}
			catch (Exception)
			{
				return null;
			}
		}

		private void OnRecordingError(object sender, EventArgs e)
		{
			AlrivanServices.DialogPresenter.Show(ResourceName.CommonError.ToLocalized(), ResourceName.AudioRecordingSaveError.ToLocalized());
		}

		public event Action<int> AmplitudeChanged;
		public event Action<IList<int>> AmplitudesChanged;
	}
}
