/*
 * Bound Android service that records microphone audio into a series of chunk files, one per
 * start-pause cycle, and tracks their combined length against a 60-minute cap. Clients reach the
 * service through LocalBinder. StartRecording opens a chunk, PauseRecording closes it, and
 * StopRecording ends the session and the service. While recording, a timer samples peak amplitude
 * into a capped history and raises AmplitudeChange. Notification id 10 is shared so that updates
 * replace the foreground notification.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Provider;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Java.Interop;
using Java.IO;

namespace NorvoNo.Shared.Droid
{
	[Service]
	public class AudioRecordingService : Service
	{
		public const string AudioMIMEType = "audio/3gpp";
		public const string FileExtension = "3g2";

		public const int MaximumLengthInMinutes = 60;
		/// <summary>
		/// Timer interval in milliseconds; with the 5000-sample cap below, the history covers at
		/// most 750 seconds (12.5 minutes).
		/// </summary>
		private const int AmplitudeUpdateFrequency = 150;
		private const int AmplitudeHistoryCap = 5000;

		public class LocalBinder : Binder
		{
			public LocalBinder(AudioRecordingService service)
			{
				Service = service;
			}

			public AudioRecordingService Service { get; set; }
		}

		LocalBinder binder;
		MediaRecorder recorder;
		/// <summary>
		/// Ticks recorded in the finished chunks of the current session; zero means the next start
		/// begins a new chunk list.
		/// </summary>
		long totalRecordedLength;
		long recordingStartTime;
		bool isRecording;
		System.Timers.Timer updateTimer;
		bool isRecordingUIMinimized;
		List<AudioRecordingChunk> audioChunkFiles = new List<AudioRecordingChunk>();

		public AudioRecordingService()
		{
			RelatedObject = null;
			binder = new LocalBinder(this);
			this.AmplitudeHistory = new List<int>();
			this.IsBoundToDialog = false;
			this.IsRecordingUIMinimized = false;
		}

		public event EventHandler AmplitudeChange;

		public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
		{
			return StartCommandResult.NotSticky;
		}

		public override IBinder OnBind(Intent intent)
		{
			return binder;
		}

		public FullObjectType RecordingFullObjectType { get; set; }

		public RelatedObject RelatedObject { get; set; }

		public bool IsBoundToDialog { get; set; }

		public string RecordingName { get; set; }

		public bool StartRecording(string recordingName)
		{
			// At the 60-minute cap nothing is started and true is returned.
			if (IsMaximumLengthReached)
			{
				return true;
			}
			// A running recorder is paused first so its chunk gets a duration before a new chunk
			// opens.
			if (recorder != null) PauseRecording();

			// The chunk list is replaced only when no length has accumulated; otherwise the new
			// chunk is appended to the session.
			if (totalRecordedLength == 0)
			{
				Reset();
			}
			RecordingName = recordingName;

			try
			{
				recorder = new MediaRecorder();
				// MediaRecorder needs the source, then the output format, then the encoder, all
				// set before Prepare and Start.
				recorder.SetAudioSource(AudioSource.Mic);
				recorder.SetOutputFormat(OutputFormat.ThreeGpp);
				recorder.SetAudioEncoder(AudioEncoder.HeAac);
				recorder.SetAudioSamplingRate(32000);

				recorder.Error += OnRecorderError;

				var chunkFile = CreateRecordingChunkFile();
				// The chunk is registered with zero duration, and PauseRecording fills it in.
				this.audioChunkFiles.Add(new AudioRecordingChunk(chunkFile, 0));

				recorder.SetOutputFile(chunkFile);
				recorder.Prepare();
				recorder.Start();

				// System.Timers.Timer raises Elapsed on a thread-pool thread, so OnUpdate and
				// AmplitudeChange run off the main thread.
				updateTimer = new System.Timers.Timer(AmplitudeUpdateFrequency);
				updateTimer.Enabled = true;
				updateTimer.Elapsed += OnUpdate;
				updateTimer.Start();

				this.recordingStartTime = DateTime.Now.Ticks;
				this.isRecording = true;
				return true;
			}
			catch (Exception e)
			{
				StopRecording();
				return false;
			}
		}

		public void StartForeground()
		{
			var notification = CreateNotificationBuilder().Build();
			StartForeground(10, notification);
		}

		private NotificationCompat.Builder CreateNotificationBuilder()
		{
			var notificationBuilder = new NotificationCompat.Builder(this, GetType().Name);

			var intentService = ServiceContainer.Resolve<IIntentService>(throwIfNotFound: true);
			var intent = intentService.GetMainActivityIntent();
			intent.SetAction(Intent.ActionView);
			intent.PutExtra("IAudioRecordingService", true)
				.SetData(Android.Net.Uri.Parse(DeepLinkResolver.DeepLinkForKnownPath(KnownDeepLinkPath.AudioRecorder)));
			// The tap intent opens the main activity on the audio recorder deep link, with an
			// extra that marks it as coming from this service.
			var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.Mutable);

			notificationBuilder.SetContentTitle(ResourceName.RecordingAudio.ToLocalized());
			notificationBuilder.SetContentText(ResourceName.TapHereToReturnToYourActivity.ToLocalized());
			notificationBuilder.SetSmallIcon(Resource.Drawable.task_reminder_status);
			notificationBuilder.SetColor(ContextCompat.GetColor(this, Resource.Color.alrivan_orange));

			notificationBuilder.SetContentIntent(pendingIntent);
			notificationBuilder.SetWhen(0);
			notificationBuilder.SetOngoing(true);
			// An indeterminate progress bar marks recording in progress, and UpdateNotification
			// removes it once paused.
			notificationBuilder.SetProgress(100, 0, true);
			return notificationBuilder;
		}

		public event EventHandler RecordingError;
		public event EventHandler MaximizeUI;

		public void RequestMaximizedUI()
		{
			// The flag stays set until IsRecordingUIMinimized is set to false, so a UI attached
			// later can still see the request.
			IsMaximizedUIRequested = true;
			this.MaximizeUI?.Invoke(this, EventArgs.Empty);
		}

		public bool IsMaximizedUIRequested { get; set; }

		public void PauseRecording()
		{
			if (!isRecording) return;
			var end = DateTime.Now.Ticks;
			var elapsed = end - recordingStartTime;
			// Ticks convert to milliseconds; for example, 2.5 s is 25,000,000 ticks, which gives a
			// duration of 2500.
			this.audioChunkFiles[this.audioChunkFiles.Count - 1].Duration = elapsed / TimeSpan.TicksPerMillisecond;
			this.isRecording = false;
			this.totalRecordedLength += elapsed;
			// isRecording is already false here, which UpdateNotification needs before it posts
			// the paused notification.
			UpdateNotification();
			if (updateTimer != null)
			{
				updateTimer.Enabled = false;
				updateTimer.Elapsed -= OnUpdate;
				updateTimer.Stop();
				updateTimer = null;
			}
			if (recorder != null)
			{
				// MediaRecorder.Stop throws if no valid audio was captured, and any failure here
				// is swallowed.
				try
				{
					recorder.Error -= OnRecorderError;
					recorder.Stop();
					recorder.Reset();
					recorder.Release();
					recorder = null;
				}
				catch { }
			}
		}

		private void OnRecorderError(object sender, MediaRecorder.ErrorEventArgs e)
		{
			RecordingError?.Invoke(this, EventArgs.Empty);
		}

		private void UpdateNotification()
		{
			if (isRecording) return;
			var notificationBuilder = CreateNotificationBuilder();
			notificationBuilder.SetContentText(ResourceName.TapToReturnToYourActivity.ToLocalized());
			notificationBuilder.SetProgress(0, 0, false);
			var notification = notificationBuilder.Build();
			var manager = (NotificationManager)GetSystemService((Context.NotificationService));
			manager.Notify(10, notification);
		}

		public void StopRecording()
		{
			// The length is reset after PauseRecording, which adds the last chunk's time, so the
			// next StartRecording begins a new chunk list.
			this.AmplitudeHistory = new List<int>();
			PauseRecording();
			this.totalRecordedLength = 0;
			StopForeground();
			StopSelf();
		}

		private void StopForeground()
		{
			// From Android 13 the flag overload is used, and before that the boolean overload;
			// both remove the notification.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
			{
				//!NoteЗАМЕТКА: https://developer.android.com/develop/background-work/services/foreground-services
				StopForeground(StopForegroundFlags.Remove);
			}
			else
			{
				StopForeground(true);
			}
		}

		public bool IsRecording
		{
			get
			{
				return isRecording;
			}
		}

		public bool IsMaximumLengthReached
		{
			get
			{
				// 60 minutes is 36,000,000,000 ticks, and TotalLength includes the chunk in
				// progress.
				return TotalLength >= TimeSpan.TicksPerMinute * MaximumLengthInMinutes;
			}
		}

		public int MaxAmplitude
		{
			get
			{
				lock (AmplitudeHistory)
				{
					return AmplitudeHistory.Count > 0 ? AmplitudeHistory[AmplitudeHistory.Count - 1] : 0;
				}
			}
		}

		/// <summary>
		/// Wrapper for this.AmplitudeHistory 
		/// </summary>
		public List<int> GetAmplitudeHistory()
		{
			lock (AmplitudeHistory)
			{
				// A copy is returned so callers can enumerate it while the timer keeps adding
				// samples.
				return new List<int>(this.AmplitudeHistory);
			}
		}

		private List<int> AmplitudeHistory { get; set; }

		public IList<AudioRecordingChunk> Recordings
		{
			get
			{
				// The live list is returned, and Reset and ClearRecordings replace it, so a
				// reference taken earlier keeps the old chunks.
				return audioChunkFiles;
			}
		}

		public long TotalLength
		{
			get
			{
				var total = totalRecordedLength;
				if (isRecording)
				{
					total += DateTime.Now.Ticks - recordingStartTime;
				}
				return total;
			}
		}

		public bool IsRecordingUIMinimized
		{
			get
			{
				return isRecordingUIMinimized;
			}
			set
			{
				this.isRecordingUIMinimized = value;
				// Leaving the minimized state clears any pending maximize request.
				if (!value) this.IsMaximizedUIRequested = false;
			}
		}

		private void Reset()
		{
			audioChunkFiles = new List<AudioRecordingChunk>();
		}

		private string CreateRecordingChunkFile()
		{
			var recordingsRootPath = GetRecordingsFolder();
			string path;
			// A temp file is created only to get a unique name in the recordings folder, then
			// deleted so the recorder writes a fresh file.
			using (var file = Java.IO.File.CreateTempFile("recordings", $".{AudioRecordingService.FileExtension}", new Java.IO.File(recordingsRootPath)))
			{
				path = file.AbsolutePath;
			}

			System.IO.File.Delete(path);

			return path;
		}

		private String GetRecordingsFolder()
		{
			var path = Path.Combine(ExternalCacheDir.AbsolutePath, "recordings");
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			return path;
		}

		private void ClearRecordings()
		{
			try
			{
				// A failed delete ends the loop, and the list is replaced either way.
				for (var i = 0; i < audioChunkFiles.Count; i++)
				{
					System.IO.File.Delete(audioChunkFiles[i].FileName);
				}
			}
			catch { }
			audioChunkFiles = new List<AudioRecordingChunk>();
		}

		private void OnUpdate(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (recorder != null)
			{
				lock (AmplitudeHistory)
				{
					this.AmplitudeHistory.Add(recorder.MaxAmplitude);
					// The oldest sample is dropped once the history exceeds 5000.
					if (AmplitudeHistory.Count > AmplitudeHistoryCap)
					{
						AmplitudeHistory.RemoveAt(0);
					}
				}
				// Reaching the cap pauses recording from the timer thread.
				if (IsMaximumLengthReached)
				{
					PauseRecording();
				}
				AmplitudeChange?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
