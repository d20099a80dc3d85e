using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Widget;

namespace NorvoNo.Shared.Droid
{
/// <summary>
/// This class was designed for displaying a modal progress dialog with an onscreen progress bar and an actively cancellable Thread.
/// - This class must be used directly as it uses the SingletonPattern. 
/// - This class is to be used and controlled by UIActivity instances for the sole purpose of representing a lengthy and blocking task that the user shouldn't be able to navigate away from or interact with. 
/// - This class should NEVER be use for blocking/hanging the main UI thread. 
/// - This class is not meant to represent background tasks.
/// </summary>
	public class ModalProgressDialogHandler : IProgress<ProgressUpdate>
	{
		private static readonly Lazy<ModalProgressDialogHandler> lazyInstance = new Lazy<ModalProgressDialogHandler>(() => new ModalProgressDialogHandler());

		public static ModalProgressDialogHandler Instance => lazyInstance.Value;

		CancellationTokenSource cancellationTokenSource;

		public class ProgressUpdateEventArgs : EventArgs
		{
			public ProgressUpdate ProgressUpdate { get; set; }
		}
		public class ProgressCompletedEventArgs : EventArgs
		{
			public bool Success { get; set; }
		}

		public event EventHandler<ProgressUpdateEventArgs> ProgressChanged;

		public event EventHandler Started;

		public event EventHandler<ProgressCompletedEventArgs> Completed;

		public event EventHandler Canceled;

		public void Report(ProgressUpdate value)
		{
			ProgressChanged?.Invoke(this, new ProgressUpdateEventArgs() { ProgressUpdate = value });
		}

		public bool IsBusy { get; private set; }

		/// <summary>
		/// This is async void, so callers cannot await it or see its exceptions; results arrive
		/// only through the Started, Completed and Canceled events.
		/// </summary>
		public async void Post(Func<IProgress<ProgressUpdate>, Task<bool>> progress, Action onTokenCanceled = null)
		{
			// A second Post made while one is running is silently dropped.
			if (IsBusy) return;

			IsBusy = true;
			cancellationTokenSource = new CancellationTokenSource();
			// The callback runs when CancelPending is called, on the thread that cancels.
			if (onTokenCanceled != null)  cancellationTokenSource.Token.Register(onTokenCanceled);

			Started?.Invoke(this, EventArgs.Empty);

			bool result = true;
			try
			{
				// The token only stops the task from starting; once running, the work has to
				// observe cancellation itself.
				result = await Task.Run(async () =>
				{
					return await progress.Invoke(this);
				}, cancellationTokenSource.Token);
			}
			catch (Exception)
			{
				result = false;
			}
			finally
			{
				IsBusy = false;
				// Cancellation takes precedence: once it has been requested, Completed is not
				// raised even if the work finished.
				if (cancellationTokenSource.IsCancellationRequested)
				{
					Canceled?.Invoke(this, EventArgs.Empty);
				}
				else
				{
					Completed?.Invoke(this, new ProgressCompletedEventArgs() { Success = result });
				}
				cancellationTokenSource.Dispose();
				cancellationTokenSource = null;
			}
		}

		public void CancelPending()
		{
			cancellationTokenSource?.Cancel();
		}

	}
}
